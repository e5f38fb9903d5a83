/*
 * Drives level "4", a round of questions and answers, through Player and checks what Show,
 * Position and Do report. Questions are read from the qAnda_N clones on gobj_0 to gobj_5. Each
 * question's answer is the qAnda_N_M clone under Background, and Place chains the two helpers to
 * drop that answer on its question. Every test first waits 0.1 s so the round is laid out before
 * it is read.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AnswerTests
{
	// The picture number of the question on gobj_i.
	static int Question(Player player, int i)
	{
		// Only one digit is read, e.g. "qAnda_4(Clone)" gives 4; with no match the group is empty
		// and int.Parse throws, so the test stops there.
		return int.Parse(Regex.Match(player.Show("gobj_" + i), @"qAnda_(\d)\(Clone\)").Groups[1].Value);
	}

	static string AnswerTo(Player player, int question)
	{
		// Gives the first answer clone of that question, e.g. "qAnda_4_1(Clone)", or an empty
		// string when Background shows none.
		return Regex.Match(player.Show("Background"), @"qAnda_" + question + @"_\d\(Clone\)").Value;
	}

	static string Place(Player player, int i)
	{
		int question = Question(player, i);
		// Moves the answer by (0, 400) and drops it on its question's clone; the returned text
		// holds any [audio] line the drop played.
		return player.Do("drag " + AnswerTo(player, question) + " 0 400 qAnda_" + question + "(Clone)");
	}

	[Fact]
	public void TheRoundSetsQuestionsAndShuffledAnswersPageByPage()
	{
		Player player = Player.Level("4", 1);
		player.Do("wait 0.1");
		int[] questions = Enumerable.Range(0, 6).Select(i => Question(player, i)).ToArray();
		Assert.Equal(6, questions.Distinct().Count());
		for (int i = 0; i < 6; i++)
		{
			// Questions 0 to 2 go with answer slots 0 to 2 of the first page and questions 3 to 5
			// with slots 3 to 5; the answer must show in exactly one slot of its page.
			int[] slots = (i < 3 ? new[] { 0, 1, 2 } : new[] { 3, 4, 5 }).Where(s => Regex.IsMatch(player.Show("gobj_ans" + s), "qAnda_" + questions[i] + @"_\d")).ToArray();
			Assert.Single(slots);
			// Questions below 6 may use answer picture 0 or 1, later ones only 0, e.g. question 7
			// must be answered by qAnda_7_0.
			Assert.Matches("qAnda_" + questions[i] + (questions[i] < 6 ? "_[01]" : "_0"), AnswerTo(player, questions[i]));
		}
		string shown = player.Show("UI Root");
		// One spaceship_N entry followed by " |" means exactly one ship is in the scene.
		Assert.Single(Regex.Matches(shown, @"spaceship_\d \|"));
		Assert.Contains("BGM | Transform", shown);
		Assert.Contains("BG playing loop", shown);
		Assert.Contains("spaceshipFire playing loop", shown);
		Assert.Contains("donutFlow playing loop", shown);
		float y = player.Position("donut").y;
		player.Do("wait 0.5");
		Assert.NotEqual(y, player.Position("donut").y);
	}

	[Theory]
	[InlineData(1, "rot (0, 0, 0)")]
	[InlineData(2, "rot (0, 0, 90)")]
	[InlineData(3, "TweenRotation [playing Loop]")]
	public void AnswersStandPlainTurnedOrSpinningByStage(int stage, string look)
	{
		Player player = Player.Level("4", stage);
		player.Do("wait 0.1");
		Assert.Contains(look, player.Show("gobj_ans0"));
	}

	[Fact]
	public void AnAnswerDroppedOnItsQuestionStaysThere()
	{
		Player player = Player.Level("4", 3);
		player.Do("wait 0.1");
		int question = Question(player, 0);
		string answer = AnswerTo(player, question);
		Vector3 slot = player.Position(answer);
		// A drag with no drop target only moves the answer by its offset, here from slot to slot +
		// (50, 100).
		player.Do("drag " + answer + " 50 100");
		Assert.Equal(slot + new Vector3(50, 100, 0), player.Position(answer));
		// Dropping on the background plays no sound and sends the answer back to its slot.
		Assert.DoesNotContain("[audio]", player.Do("drag " + answer + " 0 0 Background"));
		Assert.Equal(slot, player.Position(answer));
		string other = "qAnda_" + Question(player, 1) + "(Clone)";
		// Dropping on another question's clone plays "wrong" and also sends the answer back.
		string wrong = player.Do("drag " + answer + " 0 400 " + other);
		Assert.Contains("[audio] " + answer + " wrong", wrong);
		Assert.Equal(slot, player.Position(answer));
		Assert.Contains("[audio] " + answer + " right", Place(player, 0));
		// The placed answer sits on gobj_0 with its spin stopped, depth 2, the luoji_3 effect and
		// in_QuestionTag set to -1.
		string placed = player.Show("gobj_0");
		Assert.Contains(answer, placed);
		Assert.Contains("TweenRotation [still", placed);
		Assert.Contains("depth 2", placed);
		Assert.Contains("luoji_3(Clone)", placed);
		Assert.Contains("in_QuestionTag=-1", placed);
		Vector3 there = player.Position(answer);
		// A placed answer no longer moves on drags, and dropping it again plays nothing.
		player.Do("drag " + answer + " 100 0");
		Assert.Equal(there, player.Position(answer));
		Assert.DoesNotContain("[audio]", player.Do("drag " + answer + " 0 0 qAnda_" + question + "(Clone)"));
	}

	[Fact]
	public void DraggingTheBackgroundTurnsThePage()
	{
		Player player = Player.Level("4", 1);
		player.Do("wait 0.1");
		// A drag of -20 is too short to turn the page; -40 slides it from -960 to -2879, 1919
		// further left, and +40 slides it back.
		player.Do("drag Background -20 0", "wait 0.5");
		Assert.Equal(-960, player.Position("Background").x);
		player.Do("drag Background -40 0", "wait 0.5");
		Assert.Equal(-2879, player.Position("Background").x);
		player.Do("drag Background 40 0", "wait 0.5");
		Assert.Equal(-960, player.Position("Background").x);
		for (int i = 0; i < 3; i++)
			Place(player, i);
		// With all three first-page answers placed, the page stays for now and turns by itself
		// within the next 1.5 s.
		Assert.Equal(-960, player.Position("Background").x);
		player.Do("wait 1.5");
		Assert.Equal(-2879, player.Position("Background").x);
	}

	[Fact]
	public void AMeteorCrossesThePageOnShow()
	{
		Player player = Player.Level("4", 1);
		player.Do("wait 0.1");
		player.Do("wait 2");
		player.Do("drag Background -40 0", "wait 4");
		Assert.Contains("meteor1 shown", player.Show("meteor"));
		Vector3 start = player.Position("meteor");
		// Adding 2879 undoes the second page's offset; the meteor must then start between 1088 and
		// 4104.
		Assert.InRange(start.x + 2879, 1096 + 2048 - 2056, 2056 + 2048);
		player.Do("wait 1");
		Assert.True(player.Position("meteor").x < start.x);
	}

	[Fact]
	public void AMeteorWaitsForASlideUnderWayToEnd()
	{
		Player player = Player.Level("4", 1);
		// The first meteor lands at 2 s and the next comes 3 or 4 s later: slides cover both.
		player.Do("wait 4.85", "drag Background -40 0", "wait 1", "drag Background 40 0", "wait 1.15");
		Assert.Contains("TweenPosition [playing", player.Show("meteor"));
	}

	[Theory]
	[InlineData(1, "", true)]
	[InlineData(3, "Stage4=3", false)]
	public void SixRightAnswersPlayTheEnding(int stage, string saved, bool unlocks)
	{
		Player player = Player.Level("4", stage, saved);
		player.Do("wait 0.1");
		for (int i = 0; i < 6; i++)
		{
			// The pause lets the first page turn before answers 3 to 5 are placed.
			if (i == 3)
				player.Do("wait 1.5");
			Place(player, i);
		}
		player.Do("wait 1.1");
		Assert.Matches("state happy_0[123]", player.Show("shipParent"));
		player.Do("wait 0.5");
		Assert.Equal(-960, player.Position("Background").x);
		player.Do("wait 1.6");
		float x = player.Position("Background").x;
		player.Do("drag Background 40 0", "wait 0.5");
		// Even a drag to the right leaves the background further left than before.
		Assert.True(player.Position("Background").x < x);
		Assert.Matches("state Standby_[123]", player.Show("shipParent"));
		Assert.Contains("spaceshipFire stopped", player.Show("spaceship"));
		player.Do("wait 2.5");
		Assert.Equal(-2879, player.Position("Background").x);
		string ending = player.Do("wait 2.1");
		Assert.Contains("[audio] shipParent donutIntoShip", ending);
		Assert.Contains("TweenScale [playing", player.Show("greenLight"));
		Assert.DoesNotContain("(inactive)", player.Show("thinkbox"));
		player.Do("wait 1.5");
		Assert.Contains("BG stopped", player.Show("BGM"));
		Assert.Contains("TweenAlpha", player.Show("Background"));
		// The ship's digit picks which bg2_N background must now be shown.
		int kind = int.Parse(Regex.Match(player.Show("shipParent"), @"spaceship_(\d) \|").Groups[1].Value);
		Assert.DoesNotContain("(inactive)", player.Show("bg2_" + kind));
		// The camera stays while its clip plays, then the picture shows.
		ending += player.Do("wait 1.6");
		string camera = player.Show("camera");
		Assert.Contains("state Camera_01", camera);
		Assert.DoesNotContain("(inactive)", camera);
		Assert.Contains("(inactive)", player.Do("wait 0.9", "show camera"));
		Assert.DoesNotContain("(inactive)", player.Show("picBox") + player.Show("whiteBar4") + player.Show("camera2"));
		ending += player.Do("wait 2");
		Assert.Contains("[audio] BGM BG2", ending);
		ending += player.Do("wait 2.1");
		// A fresh stage 1 is expected to save AddIndex=4; stage 3 with Stage4=3 already saved is
		// not.
		Assert.Equal(unlocks, ending.Contains("[prefs] AddIndex=4"));
		Assert.Contains("[audio] EndSound", ending);
		Assert.Contains("[scene] mainScene", player.Do("wait 2"));
	}

}
