/*
 * Checks start-up and leaving scenes: a fresh player sees the loading movie and then the main
 * scene, the back key returns every listed scene to the menu, and bad commands print an error and
 * leave the main camera in place.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void StartMovieLeadsToTheMenu()
	{
		Player player = new Player();
		// With no commands, Do returns what the game printed on start-up.
		string shown = player.Do();
		Assert.Contains("[movie] loading.mov\n[scene] mainScene", shown);
	}

	[Theory]
	[InlineData("1")]
	[InlineData("2")]
	[InlineData("choice")]
	[InlineData("4")]
	[InlineData("parent")]
	public void BackKeyInALevelReturnsToTheMenu(string scene)
	{
		Player player = new Player();
		DataBase.shareData().SetStageValue(1);
		player.Do("load " + scene, "wait 1");
		Assert.Contains("[scene] mainScene", player.Do("back"));
	}

	[Fact]
	public void AMistypedCommandPrintsWhatIsWrongAndChangesNothing()
	{
		Player player = new Player();
		player.Do();
		// Each bad command prints one line and runs nothing.
		Assert.Equal("bad command: tap\nbad command: wait abc\nno scene 99\n", player.Do("tap", "wait abc", "load 99"));
		Assert.Contains("MoveCamera", player.Do("show Main Camera"));
	}
}
