/*
 * Builds the choice scene. It creates the sound objects and looping music, then an orthographic
 * camera of size 7 that carries dianshi and two ClipEvents. It adds three character prefabs with
 * their gifts, eighteen tile groups of two tiles each, two sparkle prefabs and the fail prefab.
 */
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] ChoiceSounds = { "genghuantupian", "right_color", "xiac", "pinmuyidong", "zoulu", "click", "EndSound" };

	static void Choice()
	{
		foreach (string name in ChoiceSounds)
			Sound(name);
		AudioSource music = Sound("bgmusic").GetComponent<AudioSource>();
		music.loop = true;
		music.playOnAwake = true;

		GameObject camera = Camera("Main Camera", 7);
		camera.transform.localPosition = new Vector3(0, 6, -10);
		camera.AddComponent<Animator>();
		dianshi game = camera.AddComponent<dianshi>();
		// The opening clip and each "move" clip end in begin; "move" N carries the camera up to stage N's row.
		ClipEvent.Add(camera, null, "begin", 1.5f);
		// For "move" = 2 the camera goes from wherever it is to its start (0, 6, -10) plus (0, 10,
		// 0), that is y = 16, over 1.5 seconds.
		ClipEvent.Add(camera, "move", "begin", 1.5f).step = new Vector3(0, 5, 0);
		game.dianshi_show = Obj("dianshi_show", null, 0, 12);
		game.dianshi_show.AddComponent<SpriteRenderer>();
		game.person = Obj("person", null, 0, -3);
		game.person.AddComponent<SpriteRenderer>().sprite = Blank("person");
		game.person2 = Obj("person2", null, 0, 32);
		game.person2.AddComponent<SpriteRenderer>();
		game.liziObj = EndEffect();
		game.personArr = new GameObject[3];
		game.liwuArr = new Sprite[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject character = Obj("character" + i, null, 0, -3);
			character.AddComponent<SpriteRenderer>().sprite = Blank("character" + i);
			character.AddComponent<Animator>();
			character.AddComponent<personInChoice>();
			// Each character has a blank sprite, an Animator and personInChoice, and is kept as a
			// prefab rather than shown.
			game.personArr[i] = Prefab(character);
			game.liwuArr[i] = Blank("gift" + i);
		}
		// Three tile groups a stage, a row higher each stage; each group holds two tiles.
		game.dibanArr = new GameObject[18];
		for (int i = 0; i < 18; i++)
		{
			// For i = 7: x = (1 − 1)·4 = 0 and y = 2·5 = 10, named "diban8"; stage n's groups sit
			// at x −4, 0 and 4.
			GameObject group = Obj("diban" + (i + 1), null, (i % 3 - 1) * 4, (i / 3) * 5);
			group.AddComponent<SpriteRenderer>().sprite = Blank("diban");
			group.AddComponent<diban>().spriteA = Blank("diban_right");
			for (int k = 0; k < 2; k++)
			{
				// The two tiles sit 0.8 either side of the group's centre, each with a collider
				// that taps can hit.
				GameObject tile = Obj("tile" + (i + 1) + "_" + (k + 1), group, k * 1.6f - 0.8f, 0);
				tile.AddComponent<SpriteRenderer>();
				tile.AddComponent<xuanzhe>();
				tile.AddComponent<BoxCollider2D>();
			}
			game.dibanArr[i] = group;
		}
		game.lizi_2 = Sparkle("lizi_2");
		game.lizi_3 = Sparkle("lizi_3");
		// The fail animation; its UFO takes the chosen character's sprite when it spawns.
		GameObject fall = Obj("fall");
		GameObject ufo = Obj("UFO", fall);
		ufo.AddComponent<SpriteRenderer>();
		ufo.AddComponent<feidie>();
		game.prefeb = Prefab(fall);
	}

	static GameObject Sparkle(string name)
	{
		GameObject go = Obj(name);
		// Each sparkle's liziend gets an endtime of 1 and is made a prefab.
		go.AddComponent<liziend>().endtime = 1;
		return Prefab(go);
	}
}
