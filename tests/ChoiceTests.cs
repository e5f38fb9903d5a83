/*
 * Plays the picture-choice level and its two movie scenes through Player. Stage s uses tiles
 * tile(3s+1)_1 to tile(3s+3)_1, e.g. stage 1 uses tile4_1 to tile6_1, and Pick taps the group
 * whose picture does or does not match the dianshi_show target. Movies holds two files for each
 * value k of cc.curmovie: the intro at 2k and the ending at 2k + 1.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class ChoiceTests
{
	static readonly string[] Movies = { "boygirl.mp4", "todonut.mp4", "girlgirl.mp4", "hudiejie.mp4", "boyboy.mp4", "passball.mp4" };

	static string Sprite(Player player, string name)
	{
		// Gives the text after "sprite " up to the next space, or an empty string when Show has
		// none.
		return Regex.Match(player.Show(name), @"sprite (\S+)").Groups[1].Value;
	}

	// The three pictures of a stage, group by group.
	static string[] Pictures(Player player, int stage)
	{
		return Enumerable.Range(stage * 3 + 1, 3).Select(g => Sprite(player, "tile" + g + "_1")).ToArray();
	}

	// Taps a tile of the group that shows the target picture, or of another group.
	static string Pick(Player player, int stage, bool right)
	{
		string target = Sprite(player, "dianshi_show");
		// FindIndex takes the first group whose match with the target equals right, so a wrong
		// pick taps the lowest group not showing the target.
		int group = System.Array.FindIndex(Pictures(player, stage), p => (p == target) == right);
		return player.Do("tap tile" + (stage * 3 + group + 1) + "_1", "wait 1.2");
	}

	[Fact]
	public void TheIntroPicksTheMovieCharacterAndGift()
	{
		Player player = Player.Level("choice", 2);
		string intro = player.Do("wait 0.2");
		int k = cc.curmovie;
		Assert.Contains("[movie] " + Movies[2 * k], intro);
		// Movies 0 and 2 use character0 and movie 1 character1; the gift sprite carries the same
		// number as the movie.
		Assert.Contains("character" + new[] { 0, 1, 0 }[k] + "(Clone)", player.Show("character" + new[] { 0, 1, 0 }[k] + "(Clone)"));
		Assert.Equal("gift" + k, Sprite(player, "person2"));
		// "-" means no picture yet; the tiles fill during the 1.5 s wait.
		Assert.Equal("-", Sprite(player, "tile1_1"));
		player.Do("wait 1.5");
		Assert.Equal(new[] { "feichaun_green1", "feichaun_purple", "feichaun_red1" }, Pictures(player, 0).OrderBy(p => p));
		Assert.Contains(Sprite(player, "dianshi_show"), Pictures(player, 0));
	}

	[Fact]
	public void StageOneTakesOnePictureFromEachList()
	{
		Player player = Player.Level("choice", 1);
		player.Do("wait 1.7");
		// Cut to their leading letters, the three pictures must be one of each of the three lists.
		Assert.Equal(new[] { "feichaun", "huojian", "xingqiu" }, Pictures(player, 0).Select(p => Regex.Match(p, "^[a-z]+").Value).OrderBy(p => p));
	}

	[Fact]
	public void ARightTileMovesOnToTheNextStage()
	{
		Player player = Player.Level("choice", 1);
		player.Do("wait 1.7");
		string target = Sprite(player, "dianshi_show");
		string right = Pick(player, 0, true);
		Assert.Contains("[audio] click", right);
		Assert.Contains("[audio] right_color", right);
		Assert.Contains("lizi_3(Clone)", player.Show("lizi_3(Clone)"));
		Assert.Contains("move=1", player.Show("Main Camera"));
		// A right pick empties every tile of the stage just done.
		Assert.All(Pictures(player, 0), p => Assert.Equal("-", p));
		Assert.Single(Enumerable.Range(1, 3), g => Sprite(player, "diban" + g) == "diban_right");
		Assert.Contains("[audio] genghuantupian", player.Do("wait 1.6"));
		Assert.Contains(Sprite(player, "dianshi_show"), Pictures(player, 1));
		Assert.Contains("no object", player.Show("lizi_3(Clone)"));
	}

	[Fact]
	public void AWrongTileFallsAndTheStageShowsAgain()
	{
		Player player = Player.Level("choice", 1);
		player.Do("wait 1.7");
		string person = "character" + new[] { 0, 1, 0 }[cc.curmovie] + "(Clone)";
		UnityEngine.Vector3 start = player.Position(person);
		string wrong = Pick(player, 0, false);
		Assert.Contains("[audio] xiac", wrong);
		player.Do("wait 0.5");
		Assert.True(player.Position(person).y < start.y);
		Assert.DoesNotContain("-", Pictures(player, 0));
		// Taps wait until the tile is back.
		Assert.DoesNotContain("[audio] click", player.Do("tap tile1_1", "tap tile3_1"));
		player.Do("wait 0.5");
		// The falling UFO shows the character's own sprite, its name without "(Clone)".
		Assert.Equal(person.Replace("(Clone)", ""), Sprite(player, "fall(Clone)/UFO"));
		player.Do("wait 2.1");
		Assert.Equal(start, player.Position(person));
		Assert.Equal(0, player.Position("diban1").y, 2);
		Assert.Contains("no object", player.Show("fall(Clone)"));
	}

	[Theory]
	[InlineData(2, "Stage3=2", true)]
	[InlineData(3, "Stage3=3", false)]
	public void SixRightTilesEndTheRound(int stage, string saved, bool unlocks)
	{
		Player player = Player.Level("choice", stage, saved);
		player.Do("wait 1.7");
		string end = "";
		// Each right pick is followed by the 1.6 s the next stage takes to show.
		for (int s = 0; s < 6; s++)
			end += Pick(player, s, true) + player.Do("wait 1.6");
		// Stage 2 with Stage3=2 saved must unlock AddIndex=3; stage 3 with Stage3=3 saved must
		// not.
		Assert.Equal(unlocks, end.Contains("[prefs] AddIndex=3"));
		Assert.Contains("bgmusic stopped", player.Show("bgmusic"));
		Assert.Contains("[movie] " + Movies[2 * cc.curmovie + 1], end);
		Assert.Contains("(inactive)", player.Show("person2"));
		Assert.Contains("[audio] EndSound", end);
		Assert.Contains("[scene] mainScene", player.Do("wait 2"));
	}

	[Fact]
	public void MovieScenesPlayAndMoveOn()
	{
		Player player = new Player();
		string intro = player.Do("load shiping1", "wait 0.1");
		Assert.Matches(@"\[movie\] (boygirl|girlgirl|boyboy)\.mp4\n(.*\n)*\[scene\] choice", intro);
		// Setting it to 1 selects Movies[3], hudiejie.mp4, as the movie of shiping2.
		cc.curmovie = 1;
		Assert.Contains("[movie] hudiejie.mp4", player.Do("load shiping2", "wait 1.5"));
		Assert.Contains("[scene] mainScene", player.Do("wait 0.6"));
	}
}
