/*
 * Connects the game to Google Play billing and turns purchases into rewards stored in PlayerPrefs.
 * Start initialises billing, subscribes the handlers to the static billing events, and queries the
 * inventory five seconds later. A purchase grants its reward right away. Every item the inventory
 * reports as owned is consumed, and a successful consume grants the same reward again through a
 * matching table. The inventory query also replaces storeProducts and caches each product's price
 * in PlayerPrefs under its product id.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour
{
	
	/// <summary>
	/// Holds the same key string that Start uses when it writes the price array.
	/// </summary>
	public static string pricesArrayKey = "pricesArrayKey";

	/// <summary>
	/// Rewards are matched by position in this array: 0 removes ads, 1 unlocks levels, 2 unlocks
	/// guns, and 3 to 7 add 20000, 50000, 100000, 300000 and 600000 to totalmoney, so reordering it
	/// changes what each purchase grants.
	/// </summary>
	public static string[] allSkus = new string[] { "com.daldalor.bottleshootergame.noads", "com.daldalor.bottleshootergame.unlockalllevels", "com.daldalor.bottleshootergame.unlockallguns", "com.daldalor.bottleshootergame.20kcoins", 
		         "com.daldalor.bottleshootergame.50kcoins", "com.daldalor.bottleshootergame.100kcoins", "com.daldalor.bottleshootergame.300kcoins", "com.daldalor.bottleshootergame.600kcoins",};
	public static List<string> prices = new List<string> ();

	/// <summary>
	/// Set from the last successful inventory query and replaced whole by the next one; it stays
	/// null until the first query succeeds.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;
	void Start ()
	{
		// A fixed three-entry array is written under the price key on every Start; the real store
		// prices are stored separately under each product id.
		string[] _pricesArry = new string[]{ "1", "2", "3" };
		PlayerPrefsX.SetStringArray ("pricesArrayKey", _pricesArry);
		
		string _publicKey = "your public key from the Android developer portal here";
		_publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init (_publicKey);			
		
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		// The inventory query runs five seconds of scaled time after Start rather than straight
		// away.
		Invoke ("initQueryInventory", 5f); 
	}

	// The billing events are static: a manager leaving with its scene stops listening, or each scene
	// loaded would grant every purchase once more.
	void OnDestroy ()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void initQueryInventory ()
	{
		GoogleIAB.queryInventory(allSkus);
	}

	//--------------------------------------------billingSupportedEvent
	void billingSupportedEvent ()
	{
		Debug.Log ("IapDebug billingSupportedEvent");
	}

	//--------------------------------------------billingNotSupportedEvent
	void billingNotSupportedEvent (string error)
	{
		Debug.Log ("IapDebug billingNotSupportedEvent: " + error);
	}
	
	//--------------------------------------------purchaseSucceededEvent
	void purchaseSucceededEvent (GooglePurchase purchase)
	{		
		Debug.Log ("IapDebug purchased Item=" + purchase.productId);

		if (purchase.productId == allSkus[0]) {
			// The ads flag is stored as the string "true" under the key gameConfigs.NoAdsDone.
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
		}
		else if (purchase.productId == allSkus[1]) {
			// Sets the level count to 20 outright instead of adding to it, then refreshes the
			// level screen through its static _instance, which must exist when the purchase
			// arrives.
			PlayerPrefs.SetInt ("unlockedLevels", 20);
			LevelSelectionCs._instance.CurrentLevelsIndex ();
		}
		else if (purchase.productId == allSkus[2]) {
			// Sets gun flags 1 to 9 one by one, then refreshes the gun screen through its static
			// _instance.
			PlayerPrefs.SetString ("gununlocked1", "true");
			PlayerPrefs.SetString ("gununlocked2", "true");
			PlayerPrefs.SetString ("gununlocked3", "true");
			PlayerPrefs.SetString ("gununlocked4", "true");
			PlayerPrefs.SetString ("gununlocked5", "true");
			PlayerPrefs.SetString ("gununlocked6", "true");
			PlayerPrefs.SetString ("gununlocked7", "true");
			PlayerPrefs.SetString ("gununlocked8", "true");
			PlayerPrefs.SetString ("gununlocked9", "true");
			GunSelectionCs._instance.CheckGunIndx ();
		}
		else if (purchase.productId == allSkus[3]) {
				// Coin packs add to the stored total, so a total of 1200 plus the 20000 pack gives
				// 21200.
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 20000);
		}
		else if (purchase.productId == allSkus[4]) {
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 50000);
		}
		else if (purchase.productId == allSkus[5]) {
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 100000);
		}
		else if (purchase.productId == allSkus[6]) {
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 300000);
		}
		else if (purchase.productId == allSkus[7]) {
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 600000);
		}
		
		else {		
			// Only an id that is not in allSkus is consumed here.
			GoogleIAB.consumeProduct (purchase.productId);
		}
	}
	
	//--------------------------------------------purchaseFailedEvent
	void purchaseFailedEvent (string error, int response)
	{
		Debug.Log ("purchaseFailedEvent: " + error + ", response: " + response);
		// Querying the inventory again after a failure means an item that is owned anyway gets
		// consumed, and then granted through consumePurchaseSucceededEvent.
		GoogleIAB.queryInventory (allSkus);
	}
	
	//--------------------------------------------queryInventoryFailedEvent
	void queryInventoryFailedEvent (string error)
	{
	}
	
	//--------------------------------------------queryInventorySucceededEvent
	void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		storeProducts = skus;
		
		//print Items owned
		foreach (GooglePurchase purchase in purchases) {
			Debug.Log ("IapDebug found owned Item Warning..###" + purchase.productId);
			// Every owned item is consumed, and its reward is granted when
			// consumePurchaseSucceededEvent reports that the consume succeeded.
			GoogleIAB.consumeProduct (purchase.productId);
		}
		
		//print prices of Items
		foreach (GoogleSkuInfo sku in skus) {
			// The store's price text is cached in PlayerPrefs with the product id as its key.
			PlayerPrefs.SetString (sku.productId, sku.price);
			Debug.Log ("-- Found items prices " + PlayerPrefs.GetString (sku.productId) + " " + sku.productId); 
		}		
	}
	
	void consumePurchaseSucceededEvent (GooglePurchase purchase) 
	{
		// Grants the same rewards as purchaseSucceededEvent, matched by the same positions in
		// allSkus.
		if (purchase.productId == allSkus[0]) {
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
		}
		else if (purchase.productId == allSkus[1]) {
			PlayerPrefs.SetInt ("unlockedLevels", 20);
			LevelSelectionCs._instance.CurrentLevelsIndex ();
		}
		else if (purchase.productId == allSkus[2]) {
			PlayerPrefs.SetString ("gununlocked1", "true");
			PlayerPrefs.SetString ("gununlocked2", "true");
			PlayerPrefs.SetString ("gununlocked3", "true");
			PlayerPrefs.SetString ("gununlocked4", "true");
			PlayerPrefs.SetString ("gununlocked5", "true");
			PlayerPrefs.SetString ("gununlocked6", "true");
			PlayerPrefs.SetString ("gununlocked7", "true");
			PlayerPrefs.SetString ("gununlocked8", "true");
			PlayerPrefs.SetString ("gununlocked9", "true");
			GunSelectionCs._instance.CheckGunIndx ();
		}
		else if (purchase.productId == allSkus[3]) {
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 20000);
		}
		else if (purchase.productId == allSkus[4]) {
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 50000);
		}
		else if (purchase.productId == allSkus[5]) {
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 100000);
		}
		else if (purchase.productId == allSkus[6]) {
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 300000);
		}
		else if (purchase.productId == allSkus[7]) {
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 600000);
		}
		
		else {		
			GoogleIAB.consumeProduct (purchase.productId);
		}
		if (Application.loadedLevelName == "InGame"){
		} else if (Application.loadedLevelName == "LevelSelection") {
		}
	}
	
	void consumePurchaseFailedEvent (string error) {
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
}
