// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase): only
// the members the game calls. It answers unpaid: a purchase fails, unless a test's own call sets
// TestPurchasesSucceed. Its answers come a frame later through the GoogleIABManager object in the
// scene, as the plug-in's messages do.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase {
	public string productId;

	public override string ToString() { return "productId: " + productId; }
}

public static class GoogleIAB {
	/// <summary>Only a test sets this; nothing in the game or the example does.</summary>
	public static bool TestPurchasesSucceed;

	/// <summary>The inventory holds no purchase.</summary>
	public static void queryInventory(string[] skus) {
		GoogleIABManager.Answer(() => GoogleIABManager.Raise(GoogleIABManager.queryInventorySucceededEvent, new List<GooglePurchase>()));
	}

	public static void purchaseProduct(string sku, string developerPayload) {
		if (TestPurchasesSucceed) {
			GoogleIABManager.Answer(() => GoogleIABManager.Raise(GoogleIABManager.purchaseSucceededEvent, new GooglePurchase { productId = sku }));
		} else {
			GoogleIABManager.Answer(() => GoogleIABManager.Raise(GoogleIABManager.purchaseFailedEvent, "Unpaid: the purchase of " + sku + " was not made"));
		}
	}

	public static void consumeProduct(string sku) {
		GoogleIABManager.Answer(() => GoogleIABManager.Raise(GoogleIABManager.consumePurchaseSucceededEvent, new GooglePurchase { productId = sku }));
	}
}

public class GoogleIABManager : MonoBehaviour {
	static readonly List<Action> answers = new List<Action>();

	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<List<GooglePurchase>> queryInventorySucceededEvent;
	public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;

	internal static void Answer(Action answer) { answers.Add(answer); }

	internal static void Raise<T>(Action<T> handlers, T value) {
		if (handlers != null) {
			handlers(value);
		}
	}

	void Update() {
		List<Action> now = new List<Action>(answers);
		answers.Clear();
		foreach (Action answer in now) {
			answer();
		}
	}
}
