// Stand-in for the Google Play in-app billing plug-in (GoogleIAB, GoogleIABManager and their
// purchase and product types): a store that answers unpaid. Only a test's own call
// (GoogleIAB.setAnswerPaidForTest) makes a purchase succeed. Every call prints a line.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase {
	public string productId;
}

public class GoogleSkuInfo {
	public string productId;
	public string price;
}

// The billing events the scripts listen to; GoogleIAB raises them.
public static class GoogleIABManager {
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void RaiseBillingSupported() {
		if (billingSupportedEvent != null) billingSupportedEvent();
	}

	internal static void RaisePurchaseSucceeded(GooglePurchase purchase) {
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}

	internal static void RaisePurchaseFailed(string error, int response) {
		if (purchaseFailedEvent != null) purchaseFailedEvent(error, response);
	}

	internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
	}

	internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase) {
		if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
	}

	internal static void RaiseConsumePurchaseFailed(string error) {
		if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
	}

	internal static void RemoveAllHandlers() {
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		consumePurchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
	}
}

public static class GoogleIAB {
	// The response code sent with an unpaid purchase (1: the buyer cancelled, nothing was paid).
	public const int UnpaidResponse = 1;

	// What the store holds: owned purchases and product prices. Empty unless a test adds to them.
	public static List<GooglePurchase> ownedPurchases = new List<GooglePurchase>();
	public static List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();

	static bool answerPaid;

	public static void init(string publicKey) {
		Debug.Log("billing init");
		GoogleIABManager.RaiseBillingSupported();
	}

	// Reports copies of what the store holds, so handlers may consume while they read.
	public static void queryInventory(string[] skus) {
		Debug.Log("billing query inventory");
		GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(ownedPurchases), new List<GoogleSkuInfo>(skuInfos));
	}

	public static void purchaseProduct(string sku) {
		Debug.Log("billing purchase " + sku);
		if (answerPaid) {
			GooglePurchase purchase = new GooglePurchase();
			purchase.productId = sku;
			GoogleIABManager.RaisePurchaseSucceeded(purchase);
		} else {
			Debug.Log("billing purchase " + sku + " unpaid");
			GoogleIABManager.RaisePurchaseFailed("unpaid", UnpaidResponse);
		}
	}

	// Only an owned product can be consumed; it is no longer owned after that.
	public static void consumeProduct(string sku) {
		Debug.Log("billing consume " + sku);
		if (ownedPurchases.RemoveAll(p => p != null && p.productId == sku) == 0) {
			GoogleIABManager.RaiseConsumePurchaseFailed("not owned: " + sku);
			return;
		}
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = sku;
		GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
	}

	// For tests only: makes purchases answer paid (true) or unpaid (false).
	public static void setAnswerPaidForTest(bool paid) {
		answerPaid = paid;
	}

	// For tests: unpaid answers, an empty store and no handlers on any billing event.
	public static void resetForTests() {
		answerPaid = false;
		ownedPurchases.Clear();
		skuInfos.Clear();
		GoogleIABManager.RemoveAllHandlers();
	}
}
