// The normal game: ten rounds, power-ups, options and how to play, achievements.
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void NormalGameRunsTenRoundsToTheCompleteScreen()
	{
		using (Run run = new Run())
		{
			run.Do("tap PlayBtn", "wait 5");
			Assert.Equal("Simple", DataHandler.GetMode());
			Assert.Equal(1, DataHandler.GetNoofTimesGamePlayed());
			// A face of 0 counts as no reading, so all six dice must show a face once they have
			// settled.
			Assert.Equal(6, Run.Faces().Count(f => f > 0));
			Assert.Contains("TurnScore0: 0", run.Show());

			// Dice are numbered from 1 in tap commands, so this taps the first die showing a 1. A
			// single 1 scores 100, and tapping it again takes it back out, returning the score to
			// 0.
			int one = Run.Faces().IndexOf(1) + 1;
			run.Do("tap die " + one);
			Assert.Equal("100", Run.Text("Score1"));
			Assert.Equal("100", Run.Text("TurnScore0"));
			run.Do("tap die " + one);
			Assert.Equal("0", Run.Text("Score1"));

			run.PlayToTheEnd("DiceManager(Clone)");
			run.Do("wait 1");
			// This is the first game of a fresh run, so its score must also be the high score. It
			// is sent to the leaderboard and shown with the new-high-score picture.
			int score = DataHandler.GetCurrentScore();
			string end = run.Show();
			Assert.Contains("YourScore: " + score, end);
			Assert.Contains("HighScore: " + score, end);
			Assert.Contains("Send_Score " + score, end);
			Assert.Contains("picture NewHighScore(Clone)", end);

			// Play again removes the high-score picture and throws all six dice anew.
			run.Do("tap PlayAgainBtn", "wait 5");
			Assert.Null(GameObject.Find("NewHighScore(Clone)"));
			Assert.Equal(6, Run.Faces().Count(f => f > 0));
		}
	}

	[Fact]
	public void FarkleEndsTheRoundAndAllSixKeptGiveAFreeRoll()
	{
		// Seed 18 throws 6 3 4 2 2 6 first: nothing scores.
		using (Run run = new Run(18))
		{
			run.Do("tap PlayBtn", "wait 5");
			Assert.Contains("picture BG (Farkle)", run.Show());
			// After a farkle, skipping the notice marks the round as Farkle, and the next round
			// starts at 2 with the turn score still 0.
			run.Do("tap SkipBtn1");
			Assert.Equal("Farkle", Run.Text("Score1"));
			run.Do("wait 4");
			DiceManager dice = Run.Get<DiceManager>("DiceManager(Clone)");
			Assert.Equal(2, dice._RoundNo);
			Assert.Equal("0", Run.Text("TurnScore0"));

			// The next throw (6 6 5 1 1 5) is kept whole: three pairs, and a free roll of six.
			foreach (int n in Enumerable.Range(1, 6))
				run.Do("tap die " + n);
			// Keeping all six dice of this throw as three pairs scores 750 and offers a free roll.
			Assert.Equal(750, dice.miScore);
			Assert.NotNull(GameObject.Find("FreeRoll(Clone)"));
			// Tapping the dice table takes the free roll: all six dice are thrown again with none
			// of them kept, and the 750 already scored stays.
			run.Do("tap DiceManager(Clone)", "wait 4");
			Assert.Equal(6, Run.Faces().Count(f => f > 0));
			Assert.DoesNotContain(Session.Dice(), Run.Kept);
			Assert.Equal(750, dice.miScore);
		}
	}

	[Fact]
	public void PowerUpsWorkOncePerGameAndNeedStock()
	{
		using (Run run = new Run(18))
		{
			// Seed 18 farkles on its first throw, so the Farkle power-up cancels that farkle
			// without showing the info screen. It uses one power-up, leaving 2, and disables its
			// own button for the rest of the game.
			run.Do("tap PlayBtn", "wait 5", "tap FarklePowerBtn");
			DiceManager dice = Run.Get<DiceManager>("DiceManager(Clone)");
			Assert.False(dice._IsFarkle);
			Assert.Null(GameObject.Find("InfoScreen(Clone)"));
			Assert.Contains("PowerUpCount: 2", run.Show());
			Assert.True(Run.Disabled("PlayArea(Clone)", "FarklePowerBtn"));
			Assert.Null(GameObject.Find("PowerUpUsed1"));

			// The rethrow gives the same 750 hand as above. X2 then doubles it to 1500.
			run.Do("tap DiceManager(Clone)", "wait 4");
			run.KeepScoringDice();
			Assert.Equal(750, dice.miScore);
			run.Do("tap X2PowerBtn");
			Assert.Equal("1500", Run.Text("Score1"));
			// Unlike a free roll earned from the dice, the FreeRoll power-up shows no FreeRoll
			// prompt and rethrows all six dice at once. Three uses in all bring the count from 3
			// to 0.
			run.Do("tap FreeRollPowerBtn", "wait 4");
			Assert.Null(GameObject.Find("FreeRoll(Clone)"));
			Assert.Equal(6, Run.Faces().Count(f => f > 0));
			Assert.DoesNotContain(Session.Dice(), Run.Kept);
			Assert.Contains("PowerUpCount: 0", run.Show());
		}
		// With no power-ups saved, X2 only shows a notice. The Replace call removes the extra
		// space after the label before matching, and the notice disables CollectBtn until SkipBtn
		// closes it.
		using (Run run = new Run(1, Run.Saved(1000, powerUps: 0)))
		{
			run.Do("tap PlayBtn", "wait 5", "tap X2PowerBtn");
			Assert.Contains("InfoText: Not Enough PowerUps", run.Show().Replace("InfoText:  ", "InfoText: "));
			Assert.True(Run.Disabled("PlayArea(Clone)", "CollectBtn"));
			run.Do("tap SkipBtn");
			Assert.False(Run.Disabled("PlayArea(Clone)", "CollectBtn"));
		}
	}

	[Fact]
	public void OptionsQuitConfirmationAndHowToPlay()
	{
		using (Run run = new Run())
		{
			// Opening options disables play behind it, and it ends the request list by hiding the
			// banner and asking for a full-screen ad.
			run.Do("tap PlayBtn", "wait 5", "tap OptionsBtn");
			Assert.True(Run.Disabled("PlayArea(Clone)", "CollectBtn"));
			string options = run.Show();
			Assert.EndsWith("Hide_Banner_Ads, Show_FullScreen_Ads", options);
			run.Do("tap CloseBtn");
			Assert.False(Run.Disabled("PlayArea(Clone)", "CollectBtn"));

			// How to play has three pages. Previous is disabled on the first page and Next on the
			// third, and Back returns to the game with play re-enabled.
			run.Do("tap OptionsBtn", "tap HowToPlayBtn");
			Assert.True(Run.Disabled("HowToPlay(Clone)", "PreviousBtn"));
			run.Do("tap NextBtn", "tap NextBtn");
			Assert.Contains("picture BG (HowToPlay3)", run.Show());
			Assert.True(Run.Disabled("HowToPlay(Clone)", "NextBtn"));
			Assert.False(Run.Disabled("HowToPlay(Clone)", "PreviousBtn"));
			run.Do("tap BackBtn");
			Assert.False(Run.Disabled("PlayArea(Clone)", "CollectBtn"));

			run.Do("tap OptionsBtn", "tap ShopBtn");
			Assert.NotNull(GameObject.Find("Shop(Clone)"));
			// Going home from a normal game needs no confirmation, and it clears every die and
			// every object tagged Asthetic.
			run.Do("tap BackBtn", "tap OptionsBtn", "tap HomeBtn");
			Assert.NotNull(GameObject.Find("MainMenu(Clone)"));
			Assert.Empty(Session.Dice());
			Assert.Empty(GameObject.FindGameObjectsWithTag("Asthetic"));

			// Going home from a bet game asks first and names the 1000-chip stake that would be
			// lost. No returns to play, while Yes goes home and removes the bet area.
			run.Do("tap BetBtn", "tap PlayBtn", "wait 5", "tap OptionsBtn", "tap HomeBtn");
			Assert.Equal("Are you Sure Want To Quit\n You Will Lose 1000 Chips ", Run.Text("InfoText"));
			run.Do("tap No");
			Assert.False(Run.Disabled("PlayAreaBet(Clone)", "CollectBtn"));
			run.Do("tap OptionsBtn", "tap HomeBtn", "tap Yes");
			Assert.NotNull(GameObject.Find("MainMenu(Clone)"));
			Assert.Null(GameObject.Find("PlayAreaBet(Clone)"));
		}
	}

	[Fact]
	public void FourOfAKindUnlocksItsAchievementOnce()
	{
		// Seed 3 throws 6 6 6 6 1 3 first.
		using (Run run = new Run(3))
		{
			run.Do("tap PlayBtn", "wait 5");
			// Four sixes on the first throw unlock the achievement. This sends its request, stores
			// status 1 and shows a notice that blocks CollectBtn until SkipBtn closes it.
			Assert.Contains("Send_Achievement fourofsixs1", run.Show());
			Assert.Equal("Achivement UnLocked \n4x6's Rolled ", Run.Text("InfoText"));
			Assert.True(Run.Disabled("PlayArea(Clone)", "CollectBtn"));
			Assert.Equal(1, DataHandler.GetAchivementStatus("4x6's Rolled"));
			run.Do("tap SkipBtn");
			Assert.False(Run.Disabled("PlayArea(Clone)", "CollectBtn"));

			// Relaunching with seed 3 brings the same first throw back, but it sends no
			// achievement request and shows no infoShop, so the achievement unlocks only once.
			run.Relaunch(3);
			run.Do("tap PlayBtn", "wait 5");
			Assert.DoesNotContain("Send_Achievement", run.Show());
			Assert.Null(GameObject.Find("infoShop(Clone)"));
		}
	}
}
