/*
 * Builds the question-and-answer scene. The question prefabs are first registered under Resources
 * "Q/" names. A UI root then receives a background strip carrying questions and dragBG with twelve
 * slots, a falling meteor, the donut with its green light, the music, and the spaceship with three
 * kinds under a parent. shipParent is given references to the pieces of the ending, most of them
 * made inactive by Hidden with a tween that waits to be played.
 */
using UnityEngine;

public static partial class Scenes
{
	static void Answers()
	{
		RegisterQuestions();
		Camera("Main Camera");
		GameObject root = Obj("UI Root");
		// The strip starts 960 to the left, and the slots, meteor and donut are placed along it.
		GameObject strip = Obj("Background", root, -960, 0);
		strip.AddComponent<UISprite>().spriteName = "background";
		questions round = strip.AddComponent<questions>();
		dragBG pages = strip.AddComponent<dragBG>();
		GameObject[] slots = new GameObject[12];
		for (int i = 0; i < 6; i++)
		{
			// Three questions and their three answer slots a page; page two lies 1919 further on.
			float x = (i < 3 ? 1300 : 3219) + (i % 3) * 300;
			// For i = 4: x = 3219 + 1·300 = 3519, so "gobj_4" sits at (3519, 200) and "gobj_ans4"
			// below it at (3519, -200).
			slots[i] = Obj("gobj_" + i, strip, x, 200);
			slots[6 + i] = Obj("gobj_ans" + i, strip, x, -200);
		}
		round.gobj_0 = slots[0]; round.gobj_1 = slots[1]; round.gobj_2 = slots[2];
		round.gobj_3 = slots[3]; round.gobj_4 = slots[4]; round.gobj_5 = slots[5];
		round.gobj_ans0 = slots[6]; round.gobj_ans1 = slots[7]; round.gobj_ans2 = slots[8];
		round.gobj_ans3 = slots[9]; round.gobj_ans4 = slots[10]; round.gobj_ans5 = slots[11];
		// The meteor's tween is left enabled, so it starts falling by itself, unlike the tweens
		// here that are disabled until played.
		pages.gobj_meteor = Meteor("meteor", strip);

		GameObject greenLight = Obj("greenLight", root);
		// Both tweens are disabled and the object is inactive, so nothing moves until they are
		// played.
		greenLight.AddComponent<TweenPosition>().enabled = false;
		greenLight.AddComponent<TweenScale>().enabled = false;
		greenLight.SetActive(false);
		GameObject donutObject = Obj("donut", root, 2600, 666);
		donutObject.AddComponent<AudioSource>();
		donutObject.AddComponent<donut>().gobj_greenLight = greenLight;

		GameObject music = Obj("BGM", root);
		music.AddComponent<AudioSource>();
		music.AddComponent<BGM>().liziObj = EndEffect();
		Sound("EndSound");

		GameObject parentObject = Obj("shipParent", root, 1200, 300);
		parentObject.AddComponent<AudioSource>();
		shipParent ending = parentObject.AddComponent<shipParent>();
		GameObject container = Obj("spaceship", root);
		container.AddComponent<AudioSource>();
		spaceship ship = container.AddComponent<spaceship>();
		ship.gobj_parent = parentObject;
		// Each kind starts inactive under shipParent with its own Animator and a sprite named
		// after it.
		ship.gobj_spaceship_0 = SpaceshipKind(0, parentObject);
		ship.gobj_spaceship_1 = SpaceshipKind(1, parentObject);
		ship.gobj_spaceship_2 = SpaceshipKind(2, parentObject);
		round.gobj_shipContainer = container;

		ending.gobj_donut = donutObject;
		ending.gobj_greenLight = greenLight;
		// Parts given a Style get a paused TweenScale; the white bars, square and camera2 get null
		// and so no tween.
		ending.gobj_thinkbox = Hidden("thinkbox", root, UITweener.Style.Once);
		ending.gobj_thinkbox2 = Obj("thinkbox2", root);
		ending.gobj_thinkbox2.AddComponent<TweenScale>().enabled = false;
		ending.gobj_UIRoot = root;
		ending.gobj_spaceship = container;
		ending.gobj_bg2_0 = Hidden("bg2_0", root, UITweener.Style.Once);
		ending.gobj_bg2_1 = Hidden("bg2_1", root, UITweener.Style.Once);
		ending.gobj_bg2_2 = Hidden("bg2_2", root, UITweener.Style.Once);
		GameObject cameraScene = Obj("cameraScene", root);
		ending.gobj_camera = Obj("camera", cameraScene);
		// Gives the Animator a length of 1 for clip "Camera_01". Since cameraScene is deactivated
		// afterwards, the camera is inactive in the hierarchy too.
		ending.gobj_camera.AddComponent<Animator>().lengths["Camera_01"] = 1;
		cameraScene.SetActive(false);
		ending.gobj_picBox = Hidden("picBox", root, UITweener.Style.Once);
		ending.gobj_whiteBar = Hidden("whiteBar", root, null);
		ending.gobj_whiteBar2 = Hidden("whiteBar2", root, null);
		ending.gobj_whiteBar3 = Hidden("whiteBar3", root, null);
		ending.gobj_whiteBar4 = Hidden("whiteBar4", root, null);
		ending.gobj_whiteSq = Hidden("whiteSq", root, null);
		ending.gobj_BGM = music;
		ending.gobj_camera2 = Hidden("camera2", root, null);
		ending.gobj_BG = strip;
		ending.gobj_shipContainer = container;
	}

	static GameObject SpaceshipKind(int kind, GameObject parent)
	{
		// Used for kinds 0, 1 and 2, which become gobj_spaceship_0 to _2.
		GameObject go = Obj("spaceship_" + kind, parent);
		go.AddComponent<Animator>();
		go.AddComponent<UISprite>().spriteName = "spaceship_" + kind;
		go.SetActive(false);
		return go;
	}

	// An inactive part of the ending, with a tween that waits for PlayForward.
	static GameObject Hidden(string name, GameObject parent, UITweener.Style? tween)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UISprite>().spriteName = name;
		if (tween.HasValue)
		{
			TweenScale scale = go.AddComponent<TweenScale>();
			scale.style = tween.Value;
			scale.enabled = false;
		}
		go.SetActive(false);
		return go;
	}

	static GameObject Meteor(string name, GameObject parent)
	{
		// Serves both the meteor on the strip and the two prefabs. The tween's start is read from
		// the position Obj has just set, (2000, 1965), and it runs to (0, -300) in 2 seconds.
		GameObject go = Obj(name, parent, 2000, 1965);
		go.AddComponent<UISprite>().spriteName = name;
		TweenPosition fall = go.AddComponent<TweenPosition>();
		fall.duration = 2;
		fall.from = go.transform.localPosition;
		fall.to = new Vector3(0, -300, 0);
		return go;
	}

	// The prefabs that questions.cs and dragBG.cs load from Resources/Q.
	static void RegisterQuestions()
	{
		// Questions 0–5 get two answers and 6–8 get one, for example "qAnda_4", "qAnda_4_0" and
		// "qAnda_4_1", but only "qAnda_7" and "qAnda_7_0". That makes 9 + 12 + 3 = 24 question
		// prefabs.
		for (int q = 0; q < 9; q++)
		{
			Question("qAnda_" + q);
			for (int a = 0; a < (q < 6 ? 2 : 1); a++)
				Question("qAnda_" + q + "_" + a);
		}
		Resources.prefabs["Q/meteor"] = Prefab(Meteor("meteor", null));
		Resources.prefabs["Q/meteor1"] = Prefab(Meteor("meteor1", null));
		Resources.prefabs["Q/luoji_3"] = Prefab(Obj("luoji_3"));
	}

	static void Question(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<UISprite>().spriteName = name;
		// The key carries the "Q/" folder, so a load of "Q/qAnda_0" finds this object.
		Resources.prefabs["Q/" + name] = Prefab(go);
	}
}
