/*
 * Plays level "2", where the Panel shows a row of six clones and one of them, the gap, is scaled
 * to (0, 2, 1). The player cycles the lit height or colour with ChangeBtn and answers with
 * GreenBtn. The tests check the row pattern for each stage, the hint sequence, wrong and right
 * answers, how a stage ends and the unlock it saves, the back button and the moving background
 * objects.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RowTests
{
	static readonly string[] Heights = { "short", "mid", "tall" };
	static readonly string[] Colours = { "purple", "red", "yellow" };

	/// <summary>
	/// Returns the first of the six choice names whose show output contains " shown ", heights
	/// before colours, or null if none is.
	/// </summary>
	static string Lit(Player player)
	{
		return Heights.Concat(Colours).FirstOrDefault(name => player.Show(name).Contains(" shown "));
	}

	// Picks the gap's height or colour, whichever is asked, and checks it.
	static string Answer(Player player, bool right = true)
	{
		string[] rows = Regex.Split(player.Show("Panel"), "\n");
		// The gap row's shapeVal or colorVal, whichever matches the lit kind, is the answer.
		string gap = rows.First(r => r.Contains("(Clone)") && r.Contains("scale (0, 2, 1)"));
		string lit = Lit(player);
		bool height = Heights.Contains(lit);
		int target = int.Parse(Regex.Match(gap, (height ? "shapeVal" : "colorVal") + @"=(\d)").Groups[1].Value);
		if (!right)
			target = (target + 1) % 3;
		int now = System.Array.IndexOf(height ? Heights : Colours, lit);
		// ChangeBtn steps forward with wrap-around, e.g. target 0 with "yellow" (index 2) lit
		// gives (0 - 2 + 3) % 3 = 1 tap.
		for (int i = 0; i < (target - now + 3) % 3; i++)
			player.Do("tap ChangeBtn");
		return player.Do("tap GreenBtn");
	}

	[Theory]
	[InlineData(1, "ABABAB")]
	[InlineData(2, "AABAAB")]
	[InlineData(3, "ABBABB")]
	[InlineData(4, "ABCABC")]
	public void ARowFollowsTheStagePattern(int stage, string pattern)
	{
		Player player = Player.Level("2", stage);
		player.Do("wait 1.5");
		// Clone names in the order the Panel lists them.
		string[] names = Regex.Matches(player.Show("Panel"), @"  (\w+)\(Clone\)").Select(m => m.Groups[1].Value).ToArray();
		Assert.Equal(6, names.Length);
		// Each name becomes a letter by its first appearance, so names x, y, x, y, x, y give
		// "ABABAB".
		string letters = new string(names.Select(n => (char)('A' + names.Distinct().ToList().IndexOf(n))).ToArray());
		Assert.Equal(pattern, letters);
		// Questions 1 and 2 keep the height and ask a colour.
		Assert.Single(names.Select(n => n.Last()).Distinct());
		string panel = player.Show("Panel");
		// Five clones are at full scale; the sixth is the gap.
		Assert.Equal(5, Regex.Matches(panel, @"\(Clone\) \| Transform \[[^]]*scale \(1, 1, 1\)").Count);
		int gap = System.Array.FindIndex(panel.Split('\n').Where(r => r.Contains("(Clone)")).ToArray(), r => r.Contains("scale (0, 2, 1)"));
		// Only stages 1 and 2 pin the gap to the last place.
		if (stage <= 2)
			Assert.Equal(5, gap);
		Assert.Equal("purple", Lit(player));
	}

	[Fact]
	public void TheHintLightsTheChoicesThenPulsesTheButton()
	{
		Player player = Player.Level("2", 1);
		// The hint lights red, yellow, then purple a second apart, and then the green button's
		// scale tween plays.
		player.Do("wait 2.1");
		Assert.Equal("red", Lit(player));
		player.Do("wait 1");
		Assert.Equal("yellow", Lit(player));
		player.Do("wait 1");
		Assert.Equal("purple", Lit(player));
		Assert.Contains("TweenScale [playing", player.Show("GreenBtn"));
		// No sound is printed, so a tap during the hint is not taken as an answer.
		Assert.DoesNotContain("[audio]", player.Do("tap GreenBtn"));
		player.Do("wait 2.5");
		Assert.Contains("TweenScale [still", player.Show("GreenBtn"));
		// Purple steps on to red, the wrap-around that Answer counts on.
		player.Do("tap ChangeBtn");
		Assert.Equal("red", Lit(player));
	}

	[Fact]
	public void AWrongAnswerLightsTheLampForASecond()
	{
		Player player = Player.Level("2", 1);
		// Waits past the hint, whose last change is seen at 4.1 seconds, before answering.
		player.Do("wait 7");
		Assert.Contains("[audio] WrongSound", Answer(player, false));
		Assert.Contains("l1_display lamp_0002", player.Show("LightSprite"));
		// While the lamp is lit, even a right answer prints no sound; after a second the lamp
		// resets and the same answer sounds right.
		Assert.DoesNotContain("[audio]", Answer(player));
		player.Do("wait 1");
		Assert.Contains("l1_display lamp_0001", player.Show("LightSprite"));
		Assert.Contains("[audio] RightSound", Answer(player));
	}

	[Fact]
	public void ARightAnswerShowsItsPreviewAndLaysOutTheNextQuestion()
	{
		Player player = Player.Level("2", 1);
		player.Do("wait 7");
		string first = player.Show("Panel");
		Assert.Contains("[audio] RightSound", Answer(player));
		Assert.Contains("Particle1(Clone)", player.Show("Panel"));
		Assert.Single(Regex.Matches(player.Show("Panel"), @"UISprite \[preView\d+ shown"));
		// After 1.8 s the preview hides and Particle2 appears; 1.4 s later the gap is gone; 2.6 s
		// after that a new row replaces the first.
		player.Do("wait 1.8");
		Assert.DoesNotMatch(@"UISprite \[preView\d+ shown", player.Show("Panel"));
		Assert.Contains("Particle2(Clone)", player.Show("Panel"));
		player.Do("wait 1.4");
		Assert.DoesNotContain("scale (0, 2, 1)", player.Show("Panel"));
		player.Do("wait 2.6");
		Assert.NotEqual(first, player.Show("Panel"));
		Assert.Equal(6, Regex.Matches(player.Show("Panel"), @"prefabScript").Count);
	}

	[Theory]
	[InlineData(1, "", true)]
	[InlineData(4, "Stage2=4", false)]
	public void SixQuestionsEndTheStage(int stage, string saved, bool unlocks)
	{
		Player player = Player.Level("2", stage, saved);
		player.Do("wait 7");
		string end = "";
		for (int question = 1; question <= 6; question++)
		{
			Answer(player);
			// Questions 5 and 6 ask the height first, then the colour.
			if (question >= 5)
			{
				Assert.Contains(Lit(player), Colours);
				Answer(player);
			}
			// Six seconds covers the sequence after a right answer: 1.8 + 1.4 + 2.6 = 5.8 seconds.
			end += player.Do("wait 6");
		}
		end += player.Do("wait 2");
		Assert.Equal(unlocks, end.Contains("[prefs] AddIndex=2"));
		Assert.Contains("[audio] EndSound", end);
		Assert.Contains("[scene] mainScene", end);
	}

	[Fact]
	public void BackButtonReturnsToTheMenu()
	{
		Player player = Player.Level("2", 1);
		Assert.Contains("[scene] mainScene", player.Do("wait 1", "tap BackBtn"));
	}

	[Fact]
	public void BackgroundObjectsMoveAndReturn()
	{
		Player player = Player.Level("2", 1);
		string moved = player.Do("wait 1.1");
		// The moving object's name is read from the audio line it prints when it starts.
		string name = Regex.Match(moved, @"\[audio\] (obj\d)").Groups[1].Value;
		Assert.Contains("iTween", player.Show(name));
		player.Do("wait 10");
		Assert.DoesNotContain("iTween", player.Show(name));
		// Once back in place, an object starts moving again within a second.
		Assert.Matches(@"\[audio\] obj\d", player.Do("wait 1"));
	}
}
