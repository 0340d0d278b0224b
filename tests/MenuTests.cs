// The main menu: first launch, the bonus chips and the stats of bet games.
using System;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchGrantsChipsAndTheMenuAnswersItsButtons()
	{
		// Null prefs means a first launch, which shows 1000 chips, 3 power-ups and a bonus timer
		// just under four hours.
		using (Run run = new Run())
		{
			string menu = run.Show();
			Assert.Contains("ChipCount: 1000", menu);
			Assert.Contains("PowerUpCount: 3", menu);
			Assert.Matches(@"TimeText: 3:59:\d+", menu);
			// On the first launch the menu asks for banner ads but no full-screen ad; the relaunch
			// at the end asks for one.
			Assert.Contains("requests: Hide_Banner_Ads, Show_Banner_Bottom_Ads", menu);
			Assert.DoesNotContain("Show_FullScreen_Ads", menu);

			// The sound button mutes music, effects and button sound together, and SoundOff turns
			// them back on.
			run.Do("tap SoundOn");
			Assert.Contains("sound: muted Music, Effects, ButtonSound", run.Show());
			run.Do("tap SoundOff", "tap AchivementsBtn", "tap GameCentreBtn");
			Assert.Contains("sound: on\nrequests: Show_Achievement, Show_Score", run.Show());

			// Escape while the help screen is open leaves the session running; only the escape
			// after BackBtn ends it and requests ApplicationQuit.
			run.Do("tap HelpBtn", "key escape");
			Assert.False(run.Session.Ended);
			run.Do("tap BackBtn", "key escape");
			Assert.True(run.Session.Ended);
			Assert.EndsWith("requests: ApplicationQuit", run.Show());

			run.Relaunch();
			string again = run.Show();
			Assert.Contains("ChipCount: 1000", again);
			Assert.Contains("requests: Show_FullScreen_Ads", again);
		}
	}

	[Fact]
	public void BonusPaysOnceWhenItsTimeHasCome()
	{
		// A bonus time one minute in the past makes the timer read zero and the bonus collectable.
		using (Run run = new Run(1, Run.Saved(1000, bonusTime: DateTime.Now.AddMinutes(-1).ToString())))
		{
			Assert.Contains("TimeText: 00:00:00", run.Show());
			run.Do("tap GetBonus");
			Assert.Contains("FreeChips(Clone): +500", run.Show());
			// The second tap pays nothing, so the chips are 1000 + 500 = 1500 and the next bonus
			// lies about four hours ahead.
			run.Do("wait 2", "tap GetBonus", "wait 2");
			string menu = run.Show();
			Assert.Contains("ChipCount: 1500", menu);
			Assert.Matches(@"TimeText: 3:59:\d+", menu);
			Assert.True(DateTime.Parse(DataHandler.GetBonusTime()) > DateTime.Now.AddHours(3.9));
		}
	}

	[Fact]
	public void StatsListTheSavedBetGamesAlsoAfterARestart()
	{
		using (Run run = new Run())
		{
			run.Do("tap StatsBtn");
			// With no bet game saved, the stats text is empty, and the menu's PlayBtn stays
			// disabled until BackBtn closes the stats.
			Assert.Equal("", Run.Text("StatsText"));
			Assert.True(Run.Disabled("MainMenu(Clone)", "PlayBtn"));
			run.Do("tap BackBtn");
			Assert.False(Run.Disabled("MainMenu(Clone)", "PlayBtn"));

			run.Do("tap BetBtn", "tap PlayBtn", "wait 5");
			run.PlayToTheEnd("BetDiceManager(Clone)");
			run.Do("tap HomeBtn", "tap StatsBtn");
			// A finished bet game saves one line: the date, then the chips after the game (1500)
			// and the change (+500).
			string line = DateTime.Now.ToString("MM/dd/yyyy") + "  1500  +500";
			Assert.Equal(line, Run.Text("StatsText"));

			run.Relaunch();
			run.Do("tap StatsBtn");
			Assert.Equal(line, Run.Text("StatsText"));
		}
	}
}
