/*
 * Scene names are listed by build index. Build, handed to the engine by Game, constructs the scene
 * for an index or a name and returns that name. The helpers below create named objects, cameras,
 * sounds, blank sprites, prefabs and button wiring for every scene builder.
 */
using System;
using UnityEngine;

// The scenes of the build, made in code: each holds what its scripts find, are wired to or load.
public static partial class Scenes
{
	public static readonly string[] Names = { "loading", "area1", "area2", "choice", "area4", "parent", "mainScene", "shiping1", "shiping2" };

	public static string Build(object level)
	{
		// A name is turned into its index first: "choice" gives 3 and so Choice().
		int index = level is int ? (int)level : Array.IndexOf(Names, (string)level);
		switch (index)
		{
			case 0: Loading(); break;
			case 1: Eggs(); break;
			case 2: Row(); break;
			case 3: Choice(); break;
			case 4: Answers(); break;
			case 5: Parent(); break;
			case 6: Menu(); break;
			case 7: Obj("Movie").AddComponent<shiping1>(); break;
			case 8: Obj("Movie").AddComponent<shiping2>(); break;
		}
		return Names[index];
	}

	static void Loading()
	{
		Camera("Main Camera");
		Obj("StartMovie").AddComponent<StartMovieScript>();
	}

	static void Parent()
	{
		Camera("Main Camera");
		GameObject page = Obj("ParentPage");
		EventScript events = page.AddComponent<EventScript>();
		VoteView vote = page.AddComponent<VoteView>();
		events.Btn1 = Obj("Btn1");
		events.Btn1.AddComponent<UI2DSprite>().depth = 1;
		events.Btn2 = Obj("Btn2");
		events.Btn2.AddComponent<UI2DSprite>().depth = 2;
		Wire(events.Btn1, events.BtnPress1);
		Wire(events.Btn2, events.BtnPress2);
		Wire(Obj("BackBtn"), events.BackPress);
		Wire(Obj("VoteBtn"), vote.InitWebView);
	}

	// Helpers shared by the scenes.

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// With worldPositionStays false, the x and y given are relative to the parent; z is always
		// 0.
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Camera(string name, float size = 5)
	{
		GameObject go = Obj(name);
		go.tag = "MainCamera";
		// Replaces the position Obj set, so every camera starts at z = −10.
		go.transform.localPosition = new Vector3(0, 0, -10);
		go.AddComponent<UnityEngine.Camera>().orthographicSize = size;
		return go;
	}

	static GameObject Sound(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<AudioSource>().clip = new AudioClip { name = name };
		return go;
	}

	// A button that Unity's inspector wired to a method.
	static void Wire(GameObject button, Action press)
	{
		// A button with no widget gets a UISprite, so a tap judges it by the widget's enabled flag
		// rather than its screen point.
		if (button.GetComponent<UIWidget>() == null)
			button.AddComponent<UISprite>();
		// Assigns rather than adds, so wiring a button twice keeps only the last press.
		UIEventListener.Get(button).onClick = go => press();
	}

	static Sprite Blank(string name)
	{
		return Sprite.Create(new Texture2D { name = name, width = 1, height = 1 }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
	}

	static GameObject Prefab(GameObject go)
	{
		Engine.MakePrefab(go);
		return go;
	}

	// The end effect that a level shows when it is won.
	static GameObject EndEffect()
	{
		GameObject go = Obj("EndEffect");
		// Built inactive, so the end effect shows nothing until a level turns it on.
		go.SetActive(false);
		return go;
	}
}
