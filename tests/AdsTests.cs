// The ads, rating and leaderboard requests that the play brings about.
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void AdsRatingAndInterstitialsFollowThePlay()
	{
		using (Run run = new Run(1, Run.Saved(1000, gamesPlayed: 4)))
		{
			// Everything after "requests: " is the list of requests made since launch, and the
			// first one at start-up must be the full-screen ad.
			Assert.StartsWith("Show_FullScreen_Ads", run.Show().Split("requests: ")[1]);
			run.Do("tap PlayBtn", "wait 5");
			Assert.EndsWith("Hide_Banner_Ads, Show_Banner_Top_Ads", run.Show());
			GameManager manager = Run.Get<GameManager>("GameManager");
			// The bet area's chip panel gets its end height set even when a normal game is
			// started.
			Assert.Equal(0.75f, manager._pBetPlayArea.transform.FindChild("BetChips").GetComponent<MenuItemEntryAnim>()._EndPos.y);

			bool interstitial = false;
			// The loop plays up to twelve games and stops at the first one whose complete screen
			// requests a Chartboost interstitial. Every complete screen must still hide the banner
			// and ask for a full-screen ad.
			for (int game = 1; game <= 12 && !interstitial; game++)
			{
				run.PlayToTheEnd("DiceManager(Clone)");
				run.Do("wait 1");
				string complete = run.Show();
				Assert.Contains("Hide_Banner_Ads, Show_FullScreen_Ads", complete);
				interstitial = complete.Contains("Chartboost interstitial Default");
				run.Do("tap PlayAgainBtn", "wait 5");
				// A rating request appears only after every third game of this loop: games 3, 6, 9
				// and 12 expect it, games 1 and 2 do not.
				Assert.Equal(game % 3 == 0, run.Show().Contains("RateApplication"));
			}
			Assert.True(interstitial);
		}
	}
}
