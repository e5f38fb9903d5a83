using Xunit;

public class StartTests
{
	[Fact]
	public void StartMovieLeadsToTheMenu()
	{
		Player player = new Player();
		string shown = player.Do();
		Assert.Contains("[movie] loading.mov\n[scene] mainScene", shown);
	}
}
