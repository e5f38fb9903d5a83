/*
 * Plays the egg-pairing level "1" through Player. Characters reads one curindex per egg from
 * shipei. PairOnce opens the first egg and the next one with the same character. ClearRound waits
 * for the round to open and then repeats that until every pair is gone.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EggTests
{
	// The character of each egg in the round, in the order the host numbers them (egg(Clone)#1 first).
	static int[] Characters(Player player)
	{
		// Empty when shipei shows no eggs.
		return Regex.Matches(player.Show("shipei"), @"obj \[curindex=(\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
	}

	// Opens the two eggs of one character; returns what that printed.
	static string PairOnce(Player player)
	{
		int[] eggs = Characters(player);
		int first = 0;
		// IndexOf searches from index 1 for the first egg's character, e.g. [2, 0, 2, 1] taps #1
		// and #3.
		int second = System.Array.IndexOf(eggs, eggs[0], 1);
		return player.Do("tap egg(Clone)#" + (first + 1), "tap egg(Clone)#" + (second + 1), "wait 1.2");
	}

	static string ClearRound(Player player)
	{
		string shown = player.Do("wait 3.1");
		// The pair count is read once, as each cleared pair takes two entries out of Characters.
		for (int pairs = Characters(player).Length / 2; pairs > 0; pairs--)
			shown += PairOnce(player);
		return shown;
	}

	[Theory]
	[InlineData(1, 4)]
	[InlineData(2, 6)]
	[InlineData(3, 8)]
	[InlineData(5, 10)]
	public void ARoundLaysOutPairsOfCharactersByStage(int stage, int count)
	{
		Player player = Player.Level("1", stage);
		Assert.Contains("[audio] eggmusic2Audio", player.Do("wait 0.1"));
		Assert.Contains("loop", player.Show("eggmusic2Audio"));
		int[] eggs = Characters(player);
		Assert.Equal(count, eggs.Length);
		// Each character must be on exactly two eggs, and all eggs must share one egg design.
		Assert.All(eggs.GroupBy(c => c), g => Assert.Equal(2, g.Count()));
		Assert.Single(Regex.Matches(player.Show("shipei"), @"sprite (egg\d)_left").Select(m => m.Groups[1].Value).Distinct());
	}

	[Fact]
	public void StageFourSwapsOnePairOfEggs()
	{
		Player player = Player.Level("1", 4);
		Assert.Contains("[audio] handmoveAudio", player.Do("wait 0.1"));
		Vector3[] before = Enumerable.Range(1, 8).Select(i => player.Position("egg(Clone)#" + i)).ToArray();
		Assert.Contains("[audio] eggchangpositionAudio", player.Do("wait 2.5"));
		player.Do("wait 2.5");
		Vector3[] after = Enumerable.Range(1, 8).Select(i => player.Position("egg(Clone)#" + i)).ToArray();
		// Exactly two eggs move, and each takes the other's place.
		int[] moved = Enumerable.Range(0, 8).Where(i => before[i] != after[i]).ToArray();
		Assert.Equal(2, moved.Length);
		Assert.Equal(before[moved[0]], after[moved[1]]);
		Assert.Equal(before[moved[1]], after[moved[0]]);
	}

	[Fact]
	public void OpeningEggsPairsTheSameCharacters()
	{
		Player player = Player.Level("1", 1);
		player.Do("wait 1");
		int[] eggs = Characters(player);
		// At 1 s a tap opens nothing; 2.5 s later the same tap opens the egg.
		Assert.DoesNotContain("eggopenAudio", player.Do("tap egg(Clone)#1"));
		player.Do("wait 2.5");
		string opened = player.Do("tap egg(Clone)#1");
		Assert.Contains("[audio] eggopenAudio", opened);
		Assert.Contains("explosion(Clone)", player.Show("explosion(Clone)#2"));
		Assert.Contains("eggopen=True", player.Show("shell#1"));
		Assert.DoesNotContain("eggopen", player.Do("tap egg(Clone)#1"));
		// The first egg from index 1 with another character makes a mismatched pair, which closes
		// both shells again.
		int other = System.Array.FindIndex(eggs, 1, c => c != eggs[0]);
		player.Do("tap egg(Clone)#" + (other + 1), "wait 1.2");
		Assert.Equal(4, Characters(player).Length);
		Assert.Contains("eggopen=False", player.Show("shell#1"));
		Assert.Contains("eggopen=False", player.Show("shell#" + (other + 1)));
		string paired = PairOnce(player);
		Assert.Contains("[audio] eggrotationAudio", paired);
		Assert.Matches(@"\[audio\] eggright\d", paired);
		Assert.Equal(2, Characters(player).Length);
	}

	[Theory]
	[InlineData(1, 1, true)]
	[InlineData(1, 2, false)]
	[InlineData(6, 6, false)]
	public void ThreeRoundsEndTheLevel(int stage, int saved, bool unlocks)
	{
		Player player = Player.Level("1", stage, "Stage1=" + saved);
		ClearRound(player);
		// The second round has 10 eggs at stage 6 and 4 otherwise.
		Assert.Equal(stage == 6 ? 10 : 4, Characters(player).Length);
		ClearRound(player);
		string end = ClearRound(player);
		Assert.Equal(unlocks, end.Contains("[prefs] AddIndex=1"));
		Assert.Contains("[audio] EndSound", end);
		Assert.DoesNotContain("(inactive)", player.Show("EndEffect"));
		Assert.Contains("[scene] mainScene", player.Do("wait 2"));
	}

	[Fact]
	public void LettersBackgroundAndExplosions()
	{
		Player player = Player.Level("1", 1);
		player.Do("wait 0.2");
		string letters = player.Show("Letters");
		Assert.Equal(3, Regex.Matches(letters, @"sprite [a-e] ").Count);
		// Neighbouring letters stand 0.8 apart.
		Assert.Equal(0.8f, player.Position("Letters/letter1").x - player.Position("Letters/letter0").x, 3);
		Assert.Contains("scale (0.75, 1, 1)", player.Show("Background"));
		player.Do("wait 3", "tap egg(Clone)#1");
		Assert.Contains("no object", player.Do("wait 0.6", "show explosion(Clone)"));
	}
}
