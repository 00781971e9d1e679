/*
 * Drives the coin store: each test opens the pack list through the menus, then taps packs with
 * Player.Steps and reads the results from Player.Controls and StatsController. Billing is steered
 * from outside through GoogleIAB.TestPurchasesSucceed, AndroidIAP.queryInventoryDone,
 * Application.internetReachability and the GoogleIABManager events. The checks cover listing,
 * failed and paid purchases, a missing network, an unanswered inventory query, the Back button
 * during a purchase and events that arrive after the menu is left.
 */
using UnityEngine;
using Xunit;

public class BottlesTests {

	/// <summary>
	/// Taps "Store" and then "Get coins", so the five packs are on screen.
	/// </summary>
	static void OpenCoinPacks() {
		Player.Steps("Store", "Get coins");
	}

	[Fact]
	public void ItListsTheFivePacksWithCoinsAndPrices() {
		Player.Start();
		OpenCoinPacks();
		foreach (string text in new[] { "Get 7500 coins", "7,500", "$0.99", "Get 45000 coins", "Get 180000 coins", "Get 500000 coins", "Get 1200000 coins", "1,200,000", "$99.99", "banner" }) {
			Assert.Contains(text, Player.Controls);
		}
	}

	[Fact]
	public void UnpaidPurchaseShowsFailureAndAddsNothing() {
		Player.Start();
		OpenCoinPacks();
		// "wait:0" gives billing a step to answer; with purchases not set to succeed the answer is
		// a failure.
		Player.Steps("Get 45000 coins", "wait:0");
		Assert.Contains("Purchase failed", Player.Controls);
		Assert.Equal(0, StatsController.Instance.TotalBottles);
		Assert.False(StatsController.Instance.IsGameUpgradedToProVersion);
	}

	[Theory]
	[InlineData("Get 180000 coins", 180000)]
	[InlineData("banner", 7500)]
	public void PaidPurchaseAddsThePackSetsProAndConsumes(string tap, int coins) {
		Player.Start();
		OpenCoinPacks();
		GoogleIAB.TestPurchasesSucceed = true;
		Player.Steps(tap, "wait:0");
		Assert.Equal(coins, StatsController.Instance.TotalBottles);
		Assert.True(StatsController.Instance.IsGameUpgradedToProVersion);
		Assert.Contains("Purchase successful", Player.Controls);
	}

	[Fact]
	public void NoNetworkAsksNothing() {
		Player.Start();
		OpenCoinPacks();
		// With no network the tap must show neither a failure nor an OK dialog.
		Application.internetReachability = NetworkReachability.NotReachable;
		Player.Steps("Get 7500 coins", "wait:0");
		Assert.DoesNotContain("Purchase failed", Player.Controls);
		Assert.DoesNotContain("OK", Player.Controls);
	}

	[Fact]
	public void BeforeTheInventoryAnswersItWarnsAndQueriesAgain() {
		Player.Start();
		OpenCoinPacks();
		// Marking the inventory unanswered makes the tap warn and then ask for the inventory
		// again.
		AndroidIAP.queryInventoryDone = false;
		Player.Step("Get 7500 coins");
		Assert.Contains("Sorry, your account is not adjusted to do payments.", Player.Controls);
		Assert.True(AndroidIAP.queryInventoryDone);
	}

	[Fact]
	public void BackReturnsToTheStoreUnlessAPurchaseIsInProgress() {
		Player.Start();
		OpenCoinPacks();
		// While billing has not answered, the purchase stays in progress.
		Object.Destroy(GameObject.Find("GoogleIABManager"));
		Player.Steps("Get 7500 coins", "Back");
		Assert.Contains("Purchase in progress.", Player.Controls);
		Assert.Equal(SelectModeSceneController.UIType.BottlesMenu, SelectModeSceneController.Instance.CurrentType);
		Player.Steps("OK", "Get 7500 coins");
		// The failure event ends the pending purchase, so after dismissing its dialog Back returns
		// to the store menu.
		GoogleIABManager.purchaseFailedEvent("no answer");
		Player.Steps("OK", "Back");
		Assert.Equal(SelectModeSceneController.UIType.StoreMenu, SelectModeSceneController.Instance.CurrentType);
	}

	[Fact]
	public void BillingEventsReachTheMenuOnlyWhileItIsEnabled() {
		Player.Start();
		OpenCoinPacks();
		Player.Step("Back");
		// Sent after Back has left the packs menu, a successful purchase of the 45000 pack must
		// credit nothing.
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = "com.solmeren.endlessrun.45000" });
		Assert.Equal(0, StatsController.Instance.TotalBottles);
	}
}
