using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asks billing for the inventory when it starts; payments wait until billing has answered.
/// </summary>
public class AndroidIAP : MonoBehaviour {

	public static AndroidIAP _instance;
	public static bool queryInventoryDone;

	void Start() {
		_instance = this;
		QueryInventoryFunction();
	}

	void OnEnable() {
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
	}

	void OnDisable() {
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
	}

	public void QueryInventoryFunction() {
		GoogleIAB.queryInventory(new string[0]);
	}

	private void queryInventorySucceededEvent(List<GooglePurchase> purchases) {
		queryInventoryDone = true;
	}
}
