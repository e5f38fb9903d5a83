/*
 * Drives the main menu scene through Player and checks where the Main Camera stands, whether touch
 * is open and which messages Do prints. The camera is expected at x 0, 18, 36 or 54 for the four
 * areas, so one pan moves 18. Most tests first wait 8 s, past the preview that takes the camera to
 * 36 and back.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstVisitPreviewsTheAreasThenOpensTouch()
	{
		Player player = new Player();
		player.Do("wait 3");
		// At 3 s the preview is between areas, and touch stays closed until it is back at 0.
		Assert.InRange(player.Position("Main Camera").x, 1, 35);
		Assert.Contains("CanTouch=False", player.Show("Main Camera"));
		player.Do("wait 2.2");
		Assert.Equal(36, player.Position("Main Camera").x, 1);
		player.Do("wait 2");
		Assert.Equal(0, player.Position("Main Camera").x, 1);
		Assert.Contains("CanTouch=True", player.Show("Main Camera"));
		Assert.Contains("arrow_right shown", player.Show("RightBtn"));
		Assert.Contains("arrow_left hidden", player.Show("LeftBtn"));
	}

	[Fact]
	public void ReturningFromALevelStandsAtItsArea()
	{
		Player player = new Player();
		player.Do("wait 8", "tap RightBtn", "wait 1", "tap Area2/Ships/Ship1", "wait 1");
		Assert.Contains("[scene] mainScene", player.Do("back"));
		player.Do("wait 0.1");
		// Back from Ship1 in area 2, the camera stands at 18 with both arrows shown.
		Assert.Equal(18, player.Position("Main Camera").x, 1);
		Assert.Contains("CanTouch=True", player.Show("Main Camera"));
		Assert.Contains("shown", player.Show("LeftBtn"));
		Assert.Contains("shown", player.Show("RightBtn"));
	}

	[Fact]
	public void ArrowsAndSwipesPanOneAreaWithinTheFourAreas()
	{
		Player player = new Player();
		// A swipe of +30 in the first area has nowhere to go.
		player.Do("wait 8", "swipe 30", "wait 1");
		Assert.Equal(0, player.Position("Main Camera").x, 1);
		player.Do("tap RightBtn", "wait 1");
		Assert.Equal(18, player.Position("Main Camera").x, 1);
		// Stars move against the camera: 32 at camera 18, 28 at camera 54.
		Assert.Equal(32, player.Position("Stars").x, 1);
		Assert.Contains("shown", player.Show("LeftBtn"));
		// A swipe of -15 is too short to pan.
		player.Do("swipe -15", "wait 1");
		Assert.Equal(18, player.Position("Main Camera").x, 1);
		player.Do("swipe -30", "wait 1", "swipe -30", "wait 1");
		Assert.Equal(54, player.Position("Main Camera").x, 1);
		Assert.Equal(28, player.Position("Stars").x, 1);
		Assert.Contains("hidden", player.Show("RightBtn"));
		// A second pan does not start while one is under way: touch is closed.
		player.Do("swipe 30", "swipe 30", "wait 1");
		// Only the first of the two swipes counts: 54 - 18 = 36.
		Assert.Equal(36, player.Position("Main Camera").x, 1);
		player.Do("swipe 30", "wait 1");
		player.Do("tap LeftBtn", "wait 1");
		Assert.Equal(0, player.Position("Main Camera").x, 1);
		Assert.Contains("hidden", player.Show("LeftBtn"));
		// A hidden arrow takes no tap, and Do says so.
		Assert.Equal("LeftBtn is hidden\n", player.Do("tap LeftBtn"));
	}

	[Fact]
	public void ShipsAboveTheUnlockedCountAreParked()
	{
		Player player = new Player(1, "Stage1=3", "Stage2=4", "Stage4=2");
		player.Do("wait 1");
		// With Stage1=3, ship 4 of area 1 is parked at y -5.8 while ship 3 floats near 0 under an
		// iTween; with Stage4=2, area 4 parks ship 3 at (55, -5.8).
		Assert.Equal(-5.8f, player.Position("Area1/Ships/Ship4").y, 2);
		Assert.InRange(player.Position("Area1/Ships/Ship3").y, -0.1f, 0.3f);
		Assert.Contains("iTween", player.Show("Area1/Ships/Ship3"));
		Assert.InRange(player.Position("Area2/Ships/Ship4").y, -0.1f, 0.3f);
		Assert.Equal(new Vector3(55, -5.8f, 0), player.Position("Area4/Ships/Ship3"));
		string locked = player.Show("Area4/Ships/Ship3");
		Assert.Contains("sleeped |", locked);
		Assert.Contains("actived (inactive)", locked);
		Assert.Contains("kinematic", player.Show("Area4/Ships/Ship2"));
		Assert.Contains("dynamic", player.Show("Area4/Ships/Ship1"));
	}

	[Fact]
	public void TappingAnUnlockedShipOpensItsLevel()
	{
		Player player = new Player(1, "Stage1=2");
		// Touch is closed during the preview.
		player.Do("wait 2");
		Assert.DoesNotContain("[scene]", player.Do("tap Area1/Ships/Ship1", "wait 6"));
		// A locked ship is parked below the screen, and another area's ships lie beside it.
		Assert.Equal("Area1/Ships/Ship3 is off the screen\nArea2/Ships/Ship1 is off the screen\n", player.Do("tap Area1/Ships/Ship3", "tap Area2/Ships/Ship1"));
		Assert.Contains("[scene] area1", player.Do("tap Area1/Ships/Ship2"));
		// Tapping Ship2 of area 1 records stage 2 and scene 1 in DataBase.
		Assert.Equal(2, DataBase.shareData().getStageValue());
		Assert.Equal(1, DataBase.shareData().getSceneValue());
	}

	[Fact]
	public void ANewShipArrivesInAreaOne()
	{
		Player player = new Player(1, "AddIndex=1");
		string shown = player.Do("wait 0.5");
		// AddIndex=1 is cleared and Stage1 raised to 2 before any sound plays; ship 1's collider
		// and touch stay off until the new ship floats.
		Assert.Contains("[prefs] AddIndex=0\n[prefs] Stage1=2", shown);
		Assert.DoesNotContain("[audio]", shown);
		Assert.Contains("[audio] ShipSound1 ShipSound1\n[audio] ShipSound2 ShipSound2", player.Do("wait 0.4"));
		player.Do("wait 0.5");
		Assert.Contains("BoxCollider2D [off]", player.Show("Area1/Ships/Ship1"));
		Assert.Equal(1, player.Position("Area1/Cover").y, 1);
		Assert.Contains("CanTouch=False", player.Show("Main Camera"));
		player.Do("wait 3");
		Assert.InRange(player.Position("Area1/Ships/Ship2").y, -0.1f, 0.3f);
		Assert.Contains("BoxCollider2D [on]", player.Show("Area1/Ships/Ship1"));
		Assert.Contains("CanTouch=True", player.Show("Main Camera"));
	}

	[Fact]
	public void ANewShipArrivesInAreaThreeBetweenTheCovers()
	{
		Player player = new Player(1, "AddIndex=3", "Stage3=1");
		// AddIndex=3 raises Stage3 to 2 and puts the camera on area 3 at 36; at 2 s the covers
		// stand 3 to either side of it.
		Assert.Contains("[prefs] Stage3=2", player.Do("wait 0.1"));
		Assert.Equal(36, player.Position("Main Camera").x, 1);
		player.Do("wait 1.9");
		Assert.Equal(33, player.Position("Area3/Cover1").x, 1);
		Assert.Equal(39, player.Position("Area3/Cover2").x, 1);
		player.Do("wait 3");
		Assert.Equal(new Vector3(35, -3, 0), player.Position("Area3/Cover1"));
		Assert.Contains("CanTouch=True", player.Show("Main Camera"));
		Assert.InRange(player.Position("Area3/Ships/Ship2").y, -0.1f, 0.3f);
	}

	[Fact]
	public void ANewShipWakesInAreaFourAndShipThreeStaysLocked()
	{
		Player player = new Player(1, "AddIndex=4", "Stage4=1");
		player.Do("wait 2.5");
		Assert.Contains("actived |", player.Show("Area4/Ships/Ship2"));
		Assert.Contains("kinematic", player.Show("Area4/Ships/Ship2"));
		player.Do("wait 4");
		Assert.Contains("CanTouch=True", player.Show("Main Camera"));
		Assert.InRange(player.Position("Area4/Ships/Ship2").y, -0.1f, 0.3f);
		// Area 4 is the last: a swipe on does nothing.
		Assert.DoesNotContain("[exception]", player.Do("swipe -30", "wait 1"));
		Assert.Equal(54, player.Position("Main Camera").x, 1);
		// With Stage4 at 2, tapping Ship3 opens nothing.
		Assert.DoesNotContain("[scene]", player.Do("tap Area4/Ships/Ship3", "wait 0.5"));
		Assert.Contains("[scene] area4", player.Do("tap Area4/Ships/Ship2"));
		Assert.Equal(2, DataBase.shareData().getStageValue());
	}

	[Fact]
	public void ParentMoreAndBackButtons()
	{
		Player player = new Player();
		player.Do("wait 8");
		// MoreBtn and back send messages to Android; ParentBtn opens the parent scene with scene
		// value 1.
		Assert.Contains("[android] sendMSG_showOpenMoreApp", player.Do("tap MoreBtn"));
		Assert.Contains("[android] sendMSG_ColoseAPPDialog", player.Do("back"));
		Assert.Contains("[scene] parent", player.Do("tap ParentBtn"));
		Assert.Equal(1, DataBase.shareData().getSceneValue());
		player.Do("load mainScene");
		Assert.Contains("[quit]", player.Do("message Main Camera messageTheCloseApp"));
	}

	[Fact]
	public void StarsLogoShipAndBallLiveWithTheTilt()
	{
		Player player = new Player();
		player.Do("wait 8");
		string stars = player.Show("Stars");
		Assert.NotEqual(stars, player.Do("wait 0.5", "show Stars"));
		Vector3 logo = player.Position("Logo");
		player.Do("tilt 1 0.5");
		// After "tilt 1 0.5", StarsContainer must stand at (34.5, 0.25, 0).
		Assert.Equal(new Vector3(34.5f, 0.25f, 0), player.Position("StarsContainer"));
		player.Do("wait 1");
		Assert.DoesNotContain("rot (0, 0, 0)", player.Show("BigShip1"));
		Assert.True(player.Position("Ball").x > 0);
		bool shook = false;
		// The logo is checked every 0.5 s, up to 16 times, for any move along x.
		for (int i = 0; i < 16 && !shook; i++)
		{
			player.Do("wait 0.5");
			shook = player.Position("Logo").x != logo.x;
		}
		Assert.True(shook);
	}
}
