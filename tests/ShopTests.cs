// The shop: power-ups bought with chips, and chip packs that only a completed purchase pays.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void ShopSellsPowerUpsForChipsAndCreditsOnlyPaidPacks()
	{
		using (Run run = new Run(1, Run.Saved(3000)))
		{
			// This sequence of taps leaves the chips untouched at 3000.
			run.Do("tap GetPowerUp", "tap BtnPowerUp+", "tap BtnBuyChips", "tap BtnBuyPowerUps", "tap BuyBtnPowerUp");
			Assert.Equal(3000, DataHandler.GetChipCount());
			// A price of 4000 is above the 3000 held, so the purchase is refused without charging
			// anything.
			run.Do("tap BtnPowerUp-", "tap BtnPowerUp+", "tap BtnPowerUp+");
			Assert.Equal("4000", Run.Text("BuyChipCount"));
			run.Do("tap BuyBtnPowerUp");
			Assert.StartsWith("Not Enough Chips", Run.Text("InfoText"));
			Assert.Equal(3000, DataHandler.GetChipCount());

			// The purchase that goes through costs 2000 chips and raises the power-ups from 3 to
			// 4.
			run.Do("tap SkipBtn", "tap BtnPowerUp+", "tap BuyBtnPowerUp");
			Assert.Equal(1000, DataHandler.GetChipCount());
			Assert.Equal(4, DataHandler.GetPowerUpCount());
			Assert.Contains("ChipCount: 1000\n   PowerUpCount: 4", run.Show());

			run.Do("tap BackBtn", "tap GetChips");
			run.Show();
			run.Do("tap BuyBtn1");
			// The chip pack only creates an unpaid store request, whose product id ends in
			// .5000funds. Until it completes, the chips stay at 1000 and ads are not removed.
			Match purchase = Regex.Match(run.Show(), @"requests: Store purchase (\S+\.5000funds): unpaid$");
			Assert.True(purchase.Success);
			Assert.Equal(1000, DataHandler.GetChipCount());
			GameManager manager = Run.Get<GameManager>("GameManager");
			Assert.False(manager.IsAdsRemoved());

			// Completing the purchase adds 5000 chips, giving 6000, and removes ads. After that
			// the menu requests no banner.
			Unibiller.CompletePurchaseForTest(purchase.Groups[1].Value);
			Assert.Equal(6000, DataHandler.GetChipCount());
			Assert.True(manager.IsAdsRemoved());
			Assert.Equal(1, DataHandler.GetIsAdsRemoved());
			Assert.True(DataHandler.GetAdsStatus());

			run.Do("tap BackBtn");
			string menu = run.Show();
			Assert.Contains("ChipCount: 6000\n   PowerUpCount: 4", menu);
			Assert.DoesNotContain("Show_Banner", menu);
			Assert.False(Run.Disabled("MainMenu(Clone)", "PlayBtn"));
		}
	}
}
