/*
 * Builds the egg scene. It places an orthographic camera of size 7 over the play area and rows of
 * tagged markers for 4, 6, 8 and 10 eggs. It also makes the sounds, three letters under zifu and a
 * background with jianrong. The camera's test component gets the end effect and an egg prefab,
 * which EggPrefab builds from an explosion prefab, a shell with its split halves and a person.
 */
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] EggSounds = { "eggmusic2Audio", "eggopenAudio", "eggrotationAudio", "eggright1", "eggright2", "eggright3", "eggright4", "eggchangpositionAudio", "handmoveAudio", "EndSound" };

	static void Eggs()
	{
		GameObject camera = Camera("Main Camera", 7);
		camera.transform.localPosition = new Vector3(10.7f, 7, -10);
		Obj("shipei");
		// Markers in two rows: count/2 to a row.
		for (int count = 4; count <= 10; count += 2)
			for (int i = 0; i < count; i++)
			{
				int columns = count / 2;
				// For count 6: columns = 3, so i = 4 gives x = 3 + 1·16/3 ≈ 8.33 and y = 5 (second
				// row), tagged "p6".
				Obj("point" + count + "_" + i, null, 3 + (i % columns) * 16f / columns, i < columns ? 10 : 5).tag = "p" + count;
			}
		foreach (string name in EggSounds)
			Sound(name);

		GameObject letters = Obj("Letters");
		zifu zifu = letters.AddComponent<zifu>();
		zifu.zimuArr = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			zifu.zimuArr[i] = Obj("letter" + i, letters);
			zifu.zimuArr[i].AddComponent<SpriteRenderer>();
		}
		Obj("Background", null, 10.7f, 7).AddComponent<jianrong>();

		test game = camera.AddComponent<test>();
		game.liziObj = EndEffect();
		game.pub_obj = EggPrefab();
	}

	static GameObject EggPrefab()
	{
		GameObject explosion = Obj("explosion");
		explosion.AddComponent<liziendInEgg>().endtime = 0.5f;
		// The explosion is itself a prefab and reaches the egg only through m_explosionFX.
		Prefab(explosion);

		GameObject root = Obj("egg");
		root.AddComponent<Animator>();
		// The 2 × 2.5 collider lets a tap hit the egg.
		root.AddComponent<BoxCollider2D>().size = new Vector2(2, 2.5f);
		obj egg = root.AddComponent<obj>();
		egg.m_explosionFX = explosion.transform;
		// The clips' events: "began" ends in panduan, "xiaoshi" in destroes.
		ClipEvent.Add(root, "began", "panduan", 0.5f);
		ClipEvent.Add(root, "xiaoshi", "destroes", 0.5f);

		egg.egg = Obj("shell", root);
		egg.egg.AddComponent<Animator>();
		egg shell = egg.egg.AddComponent<egg>();
		// Four sprite pairs, left and right halves, for the shell to show.
		shell.eggs_left = new Sprite[4];
		shell.eggs_right = new Sprite[4];
		for (int i = 0; i < 4; i++)
		{
			shell.eggs_left[i] = Blank("egg" + i + "_left");
			shell.eggs_right[i] = Blank("egg" + i + "_right");
		}
		shell.egg_left = Obj("egg_left", egg.egg);
		shell.egg_left.AddComponent<SpriteRenderer>();
		shell.egg_right = Obj("egg_right", egg.egg);
		shell.egg_right.AddComponent<SpriteRenderer>();

		egg.person = Obj("person", root);
		egg.person.AddComponent<Animator>();
		egg.person.AddComponent<person>();
		return Prefab(root);
	}
}
