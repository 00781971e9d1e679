/*
 * Drives the store menu: opening and leaving it, buying power-up levels and vehicles with coins,
 * the too-few-coins dialog, coin packs bought through billing, and scrolling the list. Coins reads
 * the running total from StatsController, so each assertion on it shows what a step spent or
 * added. Start seeds coin totals and upgrade levels as prefs. Buy#n names a Buy button other than
 * the first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests {

	/// <summary>
	/// Read fresh on each use from the stats singleton.
	/// </summary>
	static int Coins { get { return StatsController.Instance.TotalBottles; } }

	[Fact]
	public void StoreButtonOpensTheStoreAndBackReturns() {
		Player.Start();
		Player.Step("Store");
		Assert.Equal(SelectModeSceneController.UIType.StoreMenu, SelectModeSceneController.Instance.CurrentType);
		Assert.False(Characterselection.instance.selectbutton.active);
		Assert.True(Player.Shows("Magnet"));
		Player.Step("Back");
		Assert.Equal(SelectModeSceneController.UIType.MainMenu, SelectModeSceneController.Instance.CurrentType);
		Assert.True(Characterselection.instance.selectbutton.active);
	}

	[Fact]
	public void BuyingAPowerUpTakesThePriceAndRaisesItsLevel() {
		// The first Buy takes 1000 of the 5000 coins and lifts GoldenStaff to level 1; the list
		// then shows one lit level mark, and both 3,000 and 4,000 appear with thousands
		// separators.
		Player.Start(("TotalBottles", 5000));
		Player.Steps("Store", "Buy");
		Assert.Equal(4000, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("GoldenStaffLevel"));
		Assert.Equal(3000, PlayerPrefs.GetInt("GoldenStaffBottlesCount"));
		Assert.Single(Player.Controls, "level-on");
		Assert.Contains("3,000", Player.Controls);
		Assert.Contains("4,000", Player.Controls);
	}

	[Fact]
	public void TheFifthLevelMarksThePowerUpBoughtAndLengthensIt() {
		// WormHole starts at level 4, so the store draws four lit level marks.
		Player.Start(("TotalBottles", 15000), ("WormHoleLevel", 4), ("WormHoleBottlesCount", 15000));
		Player.Step("Store");
		Assert.Equal(4, Player.Controls.Count(c => c == "level-on"));
		// The fifth level spends all 15000 coins; the achievement report then fails, and Step
		// returns that failure message.
		Assert.Contains("Failed to report achievement in.ellavel.gangnamrun.fullyupgradedoodledoo", Player.Step("Buy#2"));
		Assert.Equal(0, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("WormHoleIsBought"));
		Assert.Contains("Bought", Player.Controls);
		// The bought item shows Bought in place of its button, and six Buy buttons remain.
		Assert.Equal(6, Player.Controls.Count(c => c == "Buy"));

		PowerUp wormHole = new GameObject("person").AddComponent<PowerUp>();
		wormHole.powerUpType = PowerUp.PowerUpType.WormHole;
		// A single frame of 10 seconds moves the new worm hole's progress to 0.5, checked to three
		// decimals.
		Host.RunFrame(10);
		Assert.Equal(0.5f, wormHole.Progress, 3);
	}

	[Fact]
	public void TooFewCoinsShowsTheDialogAndChangesNothing() {
		// 999 coins is one short of the 1000 price, so the dialog opens, and neither coins nor
		// level change until OK closes it.
		Player.Start(("TotalBottles", 999));
		Player.Steps("Store", "Buy");
		Assert.Contains("Sorry, you have too few coins to purchase the item.", Player.Controls);
		Assert.Equal(999, Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("GoldenStaffLevel"));
		Player.Step("OK");
		Assert.DoesNotContain("OK", Player.Controls);
	}

	[Fact]
	public void ABoughtVehicleIsSelectedAndReachesTheRun() {
		// Buy#5 costs 25000 of the 30000 coins and selects HoverBoard at once.
		Player.Start(("TotalBottles", 30000));
		Player.Steps("Store", "Buy#5");
		Assert.Equal(5000, Coins);
		Assert.Equal((int)PersonController.PlayerVehicle.HoverBoard, PlayerPrefs.GetInt("PlayerVehicle"));
		Assert.Contains("Active", Player.Controls);
		// Selecting another vehicle by its name rewrites PlayerVehicle; Magic Of Hawk then selects
		// HoverBoard again, which the run loads as the tagged player.
		Player.Step("Catch Me If YOu Can");
		Assert.Equal((int)PersonController.PlayerVehicle.TheFatDragon, PlayerPrefs.GetInt("PlayerVehicle"));
		Player.Steps("Magic Of Hawk", "Back");
		Player.StartRun();
		Assert.Equal(PersonController.PlayerVehicle.HoverBoard, PersonController.Vehicle);
		Assert.Equal("HoverBoard(Clone)", GameObject.FindWithTag("MainPlayer").name);
	}

	[Fact]
	public void GetCoinsOpensTheCoinPacks() {
		Player.Start();
		Player.Steps("Store", "Get coins");
		Assert.Equal(SelectModeSceneController.UIType.BottlesMenu, SelectModeSceneController.Instance.CurrentType);
	}

	[Fact]
	public void TheBannerBuysCoinsOnlyWhenBillingPays() {
		Player.Start();
		Player.Step("Store");
		Player.Step("banner");
		Player.Frames(3);
		Assert.Equal(0, Coins);
		GoogleIAB.TestPurchasesSucceed = true;
		Player.Step("banner");
		Player.Frames(3);
		Assert.Equal(7500, Coins);
		Assert.Contains("7,500", Player.Controls);
	}

	[Fact]
	public void ADragScrollsTheListAndKeepsTheArrowFlag() {
		Player.Start();
		Player.Step("Store");
		// An upward drag lowers the drawn y of the Magnet row, and the StoreArrow pref is set to
		// 1.
		float before = Host.Drawn.First(c => c.Text == "Magnet").Rect.y;
		Player.Step("swipe:up");
		Assert.True(Host.Drawn.First(c => c.Text == "Magnet").Rect.y < before);
		Assert.Equal(1, PlayerPrefs.GetInt("StoreArrow"));
	}
}
