// The bet game: its minimum, the stake and target, the play area, and the payout.
using FBKit;
using UnityEngine;
using Xunit;

public class BetTests
{
	[Fact]
	public void BetIsWonOrLostAndPaidAccordingly()
	{
		// Saved(900) is below the 1000 minimum, so BetBtn shows the shop hint and stays disabled
		// until SkipBtn closes it.
		using (Run run = new Run(1, Run.Saved(900)))
		{
			run.Do("tap BetBtn");
			Assert.Equal("Minimum 1000 Required To Play\nYou can Purchase at Shop", Run.Text("InfoText"));
			Assert.True(Run.Disabled("MainMenu(Clone)", "BetBtn"));
			run.Do("tap SkipBtn");
			Assert.False(Run.Disabled("MainMenu(Clone)", "BetBtn"));
		}
		using (Run run = new Run())
		{
			// Sliding to 0 sets a target of 5000 and a stake of 1000, and the text shows the 1.5x
			// win, 1000 × 1.5 = 1500.
			run.Do("tap BetBtn", "slide BGBetScore 0");
			Assert.Equal("Bet", DataHandler.GetMode());
			Assert.Equal("WIN 1.5x YOUR BET : 1500", Run.Text("Result"));
			run.Do("tap PlayBtn", "wait 5");
			// The stake is taken when play starts, so the default 1000 chips drop to 0.
			Assert.Equal(0, DataHandler.GetChipCount());
			string area = run.Show();
			Assert.Contains("BetScore: 5000\n   WinChip: 1500\n   RoundCount: 10\n   BetChips: 1000", area);
			// DrawTexture records only the part its groups leave visible, so a bar with no
			// progress yet is drawn 0 wide.
			Assert.Contains("drawn: ProgressBar 0x7", area);

			run.PlayToTheEnd("BetDiceManager(Clone)");
			Assert.Equal("You Have Won 1500 Chips", Run.Text("Result"));
			// The win pays back 1.5x the stake: 0 + 1500 = 1500.
			Assert.Equal(1500, DataHandler.GetChipCount());

			run.Do("tap PlayAgainBtn", "slide BGBetScore 1", "tap PlayBtn", "wait 5");
			run.PlayToTheEnd("BetDiceManager(Clone)");
			Assert.Equal("You Have Lost 1000 Chips", Run.Text("Result"));
			// The second game is lost, so 1500 − 1000 = 500 remains. Each finished bet game adds
			// one entry to the stats.
			Assert.Equal(500, DataHandler.GetChipCount());
			Assert.Equal(2, StatsHandler.getStats().Count);

			run.Do("tap PlayAgainBtn");
			// With 500 chips left, below the 1000 minimum, playing again shows the shop hint
			// instead of starting a game.
			Assert.Equal("Minimum 1000 Required To Play\nYou can Purchase at Shop", Run.Text("InfoText"));
		}
		// With the third argument at 2048, the bar's drawn height doubles from 7 to 14.
		using (Run run = new Run(1, null, 2048))
		{
			run.Do("tap BetBtn", "tap PlayBtn", "wait 5");
			// Setting mfPercent to 1 by hand fills the bar, and one more frame is needed before it
			// is drawn at full width.
			Run.Get<BetPlayAreaManager>("PlayAreaBet(Clone)").mfPercent = 1;
			run.Do("wait 1");
			Assert.Contains("drawn: ProgressBar 410x14", run.Show());
		}
	}
}
