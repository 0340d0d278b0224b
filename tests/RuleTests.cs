// The rules the game rests on, driven on the real DiceManager and BetGame of a launched game:
// scoring kept dice, the bust test, which selections the shaker takes, the three-bust penalty,
// the 300 points needed to collect, and the bet stake and target.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Starts a plain game and waits five seconds so the DiceManager clone exists before it is
	/// looked up.
	/// </summary>
	static DiceManager Play(Run run)
	{
		run.Do("tap PlayBtn", "wait 5");
		return Run.Get<DiceManager>("DiceManager(Clone)");
	}

	/// <summary>Waits until six dice lie still and no pop-up is open, closing the pop-ups.</summary>
	static void Settle(Run run)
	{
		// Twenty passes bound the wait. SkipBtn1 needs two seconds after its tap, while SkipBtn
		// closes at once. A face of 0 or fewer than six dice means the throw has not settled.
		for (int i = 0; i < 20; i++)
		{
			if (GameObject.Find("SkipBtn1") != null)
				run.Do("tap SkipBtn1", "wait 2");
			else if (GameObject.Find("SkipBtn") != null)
				run.Do("tap SkipBtn");
			else if (Session.Dice().Count < 6 || Run.Faces().Contains(0))
				run.Do("wait 1");
			else
				return;
		}
	}

	/// <summary>
	/// Resets the running score, the per-face counts, the combination flags and both kept lists, so
	/// that counts from the previous Keep do not add into the next one.
	/// </summary>
	static void ClearSelection(DiceManager dm)
	{
		dm.miScore = dm.miTurnScore = dm.miSelectedDieCount = 0;
		dm.miValue1 = dm.miValue2 = dm.miValue3 = dm.miValue4 = dm.miValue5 = dm.miValue6 = 0;
		dm._IsStraight = dm._IsDoubles = dm._IsTripples = false;
		dm.tempScore.Clear();
		dm.tempDiceObj.Clear();
	}

	/// <summary>Keeps dice of these faces one by one, as taps do, and returns the round score.</summary>
	static int Keep(DiceManager dm, params int[] faces)
	{
		ClearSelection(dm);
		List<GameObject> dice = Session.Dice();
		for (int i = 0; i < faces.Length; i++)
			dm.Score(faces[i], dice[i]);
		return dm.miScore;
	}

	[Fact]
	public void KeptDiceScoreAndGiveTheirScoreBack()
	{
		using (Run run = new Run())
		{
			DiceManager dm = Play(run);
			// A 1 and a 5 give 100 + 50 = 150. Three 1s give 1000 and a fourth doubles that to
			// 2000. Four 6s give 600 × 2 = 1200. Lone 2s give nothing. A straight gives 1500, and
			// any three pairs give 750, even when they are 1s and 5s.
			Assert.Equal(150, Keep(dm, 1, 5));
			Assert.Equal(1000, Keep(dm, 1, 1, 1));
			Assert.Equal(2000, Keep(dm, 1, 1, 1, 1));
			Assert.Equal(500, Keep(dm, 5, 5, 5));
			Assert.Equal(1200, Keep(dm, 6, 6, 6, 6));
			Assert.Equal(0, Keep(dm, 2, 2));
			Assert.Equal(1500, Keep(dm, 3, 1, 4, 6, 5, 2));
			Assert.Equal(750, Keep(dm, 2, 4, 2, 3, 4, 3));
			Assert.Equal(750, Keep(dm, 1, 5, 3, 1, 3, 5));
			Assert.Equal(500, Keep(dm, 2, 2, 2, 3, 3, 3));

			// ReduceSocre rescores what is left. Removing one 1 from three 1s leaves two 1s, worth
			// 200. From a straight, only the 5 still scores, worth 50. From three pairs less one
			// 3, two 1s and two 5s remain, worth 300.
			List<GameObject> dice = Session.Dice();
			Keep(dm, 1, 1, 1);
			dm.ReduceSocre(1, dice[2]);
			Assert.Equal(200, dm.miScore);
			Keep(dm, 1, 2, 3, 4, 5, 6);
			dm.ReduceSocre(1, dice[0]);
			Assert.Equal(50, dm.miScore);
			Keep(dm, 1, 1, 5, 5, 3, 3);
			dm.ReduceSocre(3, dice[5]);
			Assert.Equal(300, dm.miScore);
			Assert.Equal("300", Run.Text("Score1"));
		}
	}

	[Fact]
	public void AThrowBustsOnlyWhenNothingInItScores()
	{
		using (Run run = new Run())
		{
			DiceManager dm = Play(run);
			// Stops any pending FarkleDelay and clears the counts so each throw is judged alone,
			// with the throw size set to the number of faces fed in.
			bool Busts(params int[] faces)
			{
				dm.StopCoroutine("FarkleDelay");
				dm._IsFarkle = false;
				dm.miCurrentDieCount = 0;
				dm.miValue1 = dm.miValue2 = dm.miValue3 = dm.miValue4 = dm.miValue5 = dm.miValue6 = 0;
				dm.tempScore.Clear();
				dm.miNoOfDiceInThisTurn = faces.Length;
				foreach (int face in faces)
					dm.UpdateValueinDice(face);
				return dm._IsFarkle;
			}
			// Three pairs, three alike, a 1 or a 5 each save a throw. Two pairs among four dice do
			// not.
			Assert.False(Busts(2, 2, 3, 3, 4, 4));
			Assert.True(Busts(2, 2, 3, 3, 4, 6));
			Assert.False(Busts(6, 2, 6, 3, 4, 6));
			Assert.False(Busts(2, 3, 1, 4, 6, 6));
			Assert.False(Busts(2, 5));
			Assert.True(Busts(2, 3));
			Assert.True(Busts(2, 2, 3, 3));
		}
	}

	[Fact]
	public void TheShakerTakesOnlySelectionsWhereEveryDieScores()
	{
		using (Run run = new Run())
		{
			DiceManager dm = Play(run);
			bool Valid(params int[] faces)
			{
				Settle(run);
				Keep(dm, faces);
				// Every try keeps no die on the table, so each starts on the first row again.
				int turn = dm._TurnNo = 0;
				dm.ShakerSelected();
				run.Do("wait 1");
				return dm._TurnNo == turn + 1;
			}
			Assert.True(Valid(5));
			Assert.False(Valid(3));
			Assert.Equal("Not a Valid Selection", Run.Text("InfoText"));
			Assert.True(Valid(1, 5));
			// One kept die that scores nothing, like the 2 beside a 5, spoils the whole selection.
			Assert.False(Valid(5, 2));
			Assert.True(Valid(4, 4, 4));
			Assert.False(Valid(1, 1, 3));
			Assert.True(Valid(1, 2, 2, 2));
			Assert.False(Valid(1, 5, 3, 3));
			Assert.True(Valid(1, 5, 6, 6, 6));
			Assert.False(Valid(1, 1, 1, 3, 3));
			Assert.True(Valid(1, 2, 3, 4, 5, 6));
			Assert.True(Valid(2, 2, 3, 3, 6, 6));
			Assert.True(Valid(1, 1, 1, 1, 5, 5));
			Assert.False(Valid(2, 2, 2, 3, 3, 6));
			// An empty selection is refused with a different message than an invalid one.
			Assert.False(Valid());
			Assert.StartsWith("Tap on a die", Run.Text("InfoText"));
		}
		// In the bet game, 1, 5, 1, 5, 5, 5 is kept as a whole and the shaker takes it.
		using (Run run = new Run())
		{
			run.Do("tap BetBtn", "tap PlayBtn", "wait 5");
			BetDiceManager bet = Run.Get<BetDiceManager>("BetDiceManager(Clone)");
			List<GameObject> dice = Session.Dice();
			int[] faces = { 1, 5, 1, 5, 5, 5 };
			for (int i = 0; i < faces.Length; i++)
				bet.Score(faces[i], dice[i]);
			bet.ShakerSelected();
			Assert.Equal(1, bet._TurnNo);
		}
	}

	[Fact]
	public void CollectingNeedsThreeHundredAndThreeBustsInARowCostFiveHundred()
	{
		using (Run run = new Run())
		{
			DiceManager dm = Play(run);
			// A round score of 250 is below the 300 needed, so the game shows a message and the
			// round does not advance.
			dm.miScore = 250;
			run.Do("tap CollectBtn");
			Assert.StartsWith(" You need atlest 300 points", Run.Text("InfoText"));
			Assert.Equal(1, dm._RoundNo);
			run.Do("tap SkipBtn");
			dm.miScore = 300;
			run.Do("tap CollectBtn");
			Assert.Equal(2, dm._RoundNo);
			Assert.Equal(300, dm.miTotalScore);

			// Each pass throws an unscoring 2 and 3. The first two busts leave the total at 300,
			// and the third takes 500 off, giving -200.
			for (int bust = 1; bust <= 3; bust++)
			{
				Settle(run);
				dm.miCurrentDieCount = 0;
				dm.miValue1 = dm.miValue2 = dm.miValue3 = dm.miValue4 = dm.miValue5 = dm.miValue6 = 0;
				dm.tempScore.Clear();
				dm.miNoOfDiceInThisTurn = 2;
				dm.UpdateValueinDice(2);
				dm.UpdateValueinDice(3);
				run.Do("wait 1", "tap SkipBtn1");
				Assert.Equal(bust < 3 ? 300 : -200, dm.miTotalScore);
			}
			// Each bust ends its round, so three busts move the game from round 2 to round 5, and
			// the bust count starts over at 0.
			Assert.Equal(5, dm._RoundNo);
			Assert.Equal(0, dm.miFarkleCount);
		}
	}

	[Fact]
	public void BetStakeAndTargetFollowTheSliders()
	{
		using (Run run = new Run(1, Run.Saved(5000)))
		{
			// With 5000 chips, the slider at halfway stakes 3000 and at full stakes all 5000.
			run.Do("tap BetBtn", "slide BGBetChips 0.5");
			Assert.Equal("3000", Run.Text("BetChips"));
			string[] targets = { "5000 1.5", "6000 2", "7000 4", "8000 8", "9000 15", "10000 30" };
			for (int i = 0; i < targets.Length; i++)
			{
				// The six slider positions 0, 0.2, … 1 step the target from 5000 to 10000. The
				// result is the stake times the multiplier, for example 3000 × 1.5 = 4500.
				// InvariantCulture keeps the dot in "0.2" and "1.5" under any locale.
				run.Do("slide BGBetScore " + (i / 5f).ToString(System.Globalization.CultureInfo.InvariantCulture));
				string[] target = targets[i].Split(' ');
				Assert.Equal(target[0], Run.Text("BetScore"));
				Assert.Equal("WIN " + target[1] + "x YOUR BET : " + (int)(3000 * float.Parse(target[1], System.Globalization.CultureInfo.InvariantCulture)), Run.Text("Result"));
			}
			run.Do("slide BGBetChips 1");
			Assert.Equal("5000", Run.Text("BetChips"));
		}
		using (Run run = new Run(1, Run.Saved(20000)))
		{
			// With 20000 chips the full slider stakes 10000. With 1099 chips, halfway stakes 1000.
			run.Do("tap BetBtn", "slide BGBetChips 0.55");
			Assert.Equal("5900", Run.Text("BetChips"));
			run.Do("slide BGBetChips 1");
			Assert.Equal("10000", Run.Text("BetChips"));
		}
		using (Run run = new Run(1, Run.Saved(1099)))
		{
			run.Do("tap BetBtn", "slide BGBetChips 0.5");
			Assert.Equal("1000", Run.Text("BetChips"));
		}
	}
}
