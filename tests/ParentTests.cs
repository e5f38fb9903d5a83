/*
 * Drives the parent scene through a Player: each test loads it, runs 0.1 seconds, then taps or
 * presses back and checks the printed output for button depth, the web vote view and the return to
 * the main scene.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ParentTests
{
	/// <summary>
	/// Returns a fresh player with the parent scene loaded and 0.1 seconds already run.
	/// </summary>
	static Player Page()
	{
		Player player = new Player();
		player.Do("load parent", "wait 0.1");
		return player;
	}

	[Fact]
	public void PressedButtonIsDrawnAboveTheOther()
	{
		Player player = Page();
		// The tapped button is drawn at depth 2 and the other at 1; tapping the other one swaps
		// them.
		player.Do("tap Btn1");
		Assert.Contains("depth 2", player.Show("Btn1"));
		Assert.Contains("depth 1", player.Show("Btn2"));
		player.Do("tap Btn2");
		Assert.Contains("depth 1", player.Show("Btn1"));
		Assert.Contains("depth 2", player.Show("Btn2"));
		Assert.Contains("[scene] mainScene", player.Do("tap BackBtn"));
	}

	[Fact]
	public void TheVotePageOpensAndTheBackKeyClosesIt()
	{
		Player player = Page();
		string vote = player.Do("tap VoteBtn");
		Assert.Contains("[web] load http://www.baidu.com with spinner\n[web] show with toolbar", vote);
		string closed = player.Do("back");
		// Equal rather than Contains: one back press prints exactly one close line and nothing
		// else.
		Assert.Equal("[web] close\n", closed);
		// Voting again while the view shows keeps one close handler: one back closes it.
		Assert.Contains("[web] show", player.Do("tap VoteBtn", "tap VoteBtn"));
		Assert.Single(Regex.Matches(player.Do("back", "wait 0.1"), @"\[web\] close"));
		Assert.Contains("[scene] mainScene", player.Do("back"));
	}
}
