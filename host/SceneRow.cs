/*
 * Builds the row game. GameController gets nine prefabs covering each colour and height, a light
 * sprite, two particle prefabs, right and wrong sounds, and a pulsing green button. Three of its
 * methods are wired to buttons. The panel also gets four tagged backgrounds with sounds, an alien
 * path, six floors and eighteen disabled preview sprites.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] Colours = { "purple", "red", "yellow" };
	static readonly string[] Heights = { "short", "mid", "tall" };

	static void Row()
	{
		Camera("Main Camera");
		GameObject panel = Obj("Panel");
		GameObject controllerObject = Obj("GameController");
		GameController game = controllerObject.AddComponent<GameController>();
		game.liziObj = EndEffect();
		GameObject[] prefabs = new GameObject[9];
		for (int c = 0; c < 3; c++)
			for (int h = 0; h < 3; h++)
			{
				GameObject prefab = Obj(Colours[c] + (h + 1));
				prefab.AddComponent<UISprite>().spriteName = Colours[c] + (h + 1);
				prefabScript values = prefab.AddComponent<prefabScript>();
				values.colorVal = c;
				values.shapeVal = h;
				// For c = 1 and h = 2: "red3" with colorVal 1 and shapeVal 2 lands at prefabs[5],
				// which becomes game.red3.
				prefabs[c * 3 + h] = Prefab(prefab);
			}
		game.purple1 = prefabs[0]; game.purple2 = prefabs[1]; game.purple3 = prefabs[2];
		game.red1 = prefabs[3]; game.red2 = prefabs[4]; game.red3 = prefabs[5];
		game.yellow1 = prefabs[6]; game.yellow2 = prefabs[7]; game.yellow3 = prefabs[8];
		game.LightSprite = Obj("LightSprite", panel);
		game.LightSprite.AddComponent<UISprite>().spriteName = "l1_display lamp_0001";
		game.Particle1 = Prefab(Obj("Particle1"));
		game.Particle2 = Prefab(Obj("Particle2"));
		game.RightSound = Sound("RightSound");
		game.WrongSound = Sound("WrongSound");
		game.GreenBtn = Obj("GreenBtn", panel);
		// Pulses between the default scale 1 and 1.2 every half second once enabled; it is
		// disabled here.
		TweenScale pulse = game.GreenBtn.AddComponent<TweenScale>();
		pulse.style = UITweener.Style.PingPong;
		pulse.duration = 0.5f;
		pulse.to = new Vector3(1.2f, 1.2f, 1);
		pulse.enabled = false;
		Wire(game.GreenBtn, game.checkAnswer);
		Wire(Obj("ChangeBtn", panel), game.changeAnswer);
		Wire(Obj("BackBtn", panel), game.backPress);

		string[] moves = { "obj1", "obj2", "obj3", "obj4" };
		for (int i = 0; i < 4; i++)
		{
			GameObject bg = Obj(moves[i], panel, -900 + i * 600, 400);
			// Each background's tag equals its name, from "obj1" to "obj4".
			bg.tag = moves[i];
			bg.AddComponent<ObjInBgScript>();
			bg.AddComponent<AudioSource>().clip = new AudioClip { name = moves[i] };
		}
		iTweenPath alien = Obj("AlienPath").AddComponent<iTweenPath>();
		alien.pathName = "AlienPath";
		alien.nodes = new List<Vector3> { new Vector3(-1000, 500, 0), new Vector3(0, 600, 0), new Vector3(1000, 500, 0) };
		for (int i = 1; i <= 6; i++)
			Obj("floor" + i, panel, -750 + (i - 1) * 300, -300);
		// Three heights, three colours and twelve previews make eighteen sprites. All are
		// disabled, so a tap on any of them reports it hidden.
		List<string> hidden = new List<string>(Heights);
		hidden.AddRange(Colours);
		for (int i = 1; i <= 12; i++)
			hidden.Add("preView" + i);
		foreach (string name in hidden)
		{
			UISprite sprite = Obj(name, panel).AddComponent<UISprite>();
			sprite.spriteName = name;
			sprite.enabled = false;
		}
		Sound("EndSound");
	}
}
