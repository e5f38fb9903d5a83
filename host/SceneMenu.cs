/*
 * Builds the main menu. Four areas lie 18 apart in x, each with a big ship and a row of ship
 * buttons. The ships after the first in each area get a path, and the first three areas get
 * covers. Stars, logo, ball and arrow buttons are added, and the camera carries MoveCamera and
 * then MenuController, which receives the four areas, two ship sounds and two wired buttons.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// Ships per area, and the world x of each area's stop.
	static readonly int[] ShipCounts = { 6, 4, 3, 3 };
	const float AreaWidth = 18;

	static void Menu()
	{
		for (int area = 1; area <= 4; area++)
			Obj("BigShip" + area, null, (area - 1) * AreaWidth, 3).AddComponent<Ship2Edle>().typeValue = area == 1 ? 1 : 0;
		GameObject[] areas = new GameObject[4];
		for (int area = 1; area <= 4; area++)
			areas[area - 1] = Area(area);

		GameObject stars = Obj("Stars", null, 34, 0);
		GameObject container = Obj("StarsContainer", stars);
		container.AddComponent<StarsContainerScript>();
		for (int i = 0; i < 2; i++)
		{
			GameObject star = Obj("Star" + (i + 1), container, i * 2, 2);
			star.AddComponent<SpriteRenderer>().sprite = Blank("star");
			star.AddComponent<StarsScript>().typeValue = 1 - i;
		}
		Obj("Logo", null, 0, 4).AddComponent<LogoEffect>();
		GameObject ball = Obj("Ball", null, 0, -3);
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<BallEffectScript>();

		GameObject left = Obj("LeftBtn");
		left.AddComponent<UISprite>().spriteName = "arrow_left";
		GameObject right = Obj("RightBtn");
		right.AddComponent<UISprite>().spriteName = "arrow_right";
		MenuBtnController arrows = Obj("MenuBtn").AddComponent<MenuBtnController>();
		arrows.LeftBtn = left;
		arrows.RightBtn = right;

		// MoveCamera before MenuController, whose Start relies on it and on the ships having started.
		GameObject camera = Camera("Main Camera");
		MoveCamera move = camera.AddComponent<MoveCamera>();
		move.Stars = stars;
		move.LeftBtn = left;
		move.RightBtn = right;
		MenuController menu = camera.AddComponent<MenuController>();
		menu.Ship1 = areas[0];
		menu.Ship2 = areas[1];
		menu.Ship3 = areas[2];
		menu.Ship4 = areas[3];
		menu.SoundList = new List<GameObject> { Sound("ShipSound1"), Sound("ShipSound2") };
		Wire(Obj("ParentBtn"), menu.ParentPress);
		Wire(Obj("MoreBtn"), menu.MorePress);
	}

	static GameObject Area(int area)
	{
		float x = (area - 1) * AreaWidth;
		GameObject root = Obj("Area" + area, null, x, 0);
		GameObject ships = Obj("Ships", root);
		int count = ShipCounts[area - 1];
		for (int i = 1; i <= count; i++)
		{
			// Centres the row on the area: with 4 ships, ship 1 sits at (1 − 2.5)·2.8 = −4.2 and
			// ship 4 at 4.2; with 3, ship 2 sits at 0.
			float shipX = (i - (count + 1) / 2f) * 2.8f;
			GameObject ship = Obj("Ship" + i, ships, shipX, 0);
			ShipButtonScript button = ship.AddComponent<ShipButtonScript>();
			button.StageValue = area;
			button.SelectValue = i;
			ship.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
			// Only area 4's ships get a Rigidbody2D and the "sleeped" (inactive) and "actived"
			// children.
			if (area == 4)
			{
				ship.AddComponent<Rigidbody2D>();
				Obj("sleeped", ship).SetActive(false);
				Obj("actived", ship);
			}
			if (i > 1)
			{
				// Ship 2 of area 3 gets "path32", running from (x, −1) up to above the ship at
				// height 1 and down onto it.
				iTweenPath path = Obj("path" + area + i).AddComponent<iTweenPath>();
				path.pathName = "path" + area + i;
				path.nodes = new List<Vector3> { new Vector3(x, -1, 0), new Vector3(x + shipX, 1, 0), new Vector3(x + shipX, 0, 0) };
			}
		}
		// Areas 1 and 2 get one cover with a Rigidbody2D, area 3 gets two plain covers, and area 4
		// none.
		if (area <= 2)
			Obj("Cover", root, 0, -3).AddComponent<Rigidbody2D>();
		else if (area == 3)
		{
			Obj("Cover1", root, -1, -3);
			Obj("Cover2", root, 1, -3);
		}
		return root;
	}
}
