/*
 * Tests the store scene and the menu's buy buttons against GoogleIAB, whose owned purchases, SKU
 * infos and paid answer each test sets. Purchases are logged to Output, and rewards reach
 * PlayerPrefs only when billing answers paid.
 */
using UnityEngine;
using Xunit;

public class StoreTests : Play
{
	static readonly string[] skus = InAppPurchaseManager.allSkus;

	[Fact]
	public void StoreShowsPricesAndBalanceAndBuysThroughBilling ()
	{
		PlayerPrefs.SetString (skus [0], "$0.99");
		PlayerPrefs.SetInt ("totalmoney", 700);
		Load ("Store_San");
		// A price stored in PlayerPrefs under a SKU shows on that button; with none stored the
		// label is BUY.
		Assert.Equal (("$0.99", "BUY", "700"), (Text ("price1"), Text ("price8"), Text ("storeMoneyTxt")));
		Press ("Store.Btn3");
		Assert.Contains ("billing purchase " + skus [2] + " unpaid", Output);
		Assert.False (PlayerPrefs.HasKey ("gununlocked1"));
		Load ("Menu");
		int before = Output.Length;
		Tap ("buy_btn3");
		// The menu button starts billing only after a short delay.
		Assert.DoesNotContain ("billing", Output.Substring (before));
		Wait (0.1f);
		Assert.Contains ("billing purchase " + skus [2], Output.Substring (before));
	}

	[Fact]
	public void PaidPurchasesGrantEachRewardUnpaidNone ()
	{
		PlayerPrefs.SetInt ("SelectedGunNumberNew", 5);
		Load ("Store_San");
		Load ("Menu");
		// The first pass answers unpaid and must change nothing; the second pays for all eight
		// buttons.
		for (int paid = 0; paid < 2; paid++) {
			Assert.Equal (("4000", "BUY", 0), (Text ("gunCost"), Text ("continueTxt"), PlayerPrefs.GetInt ("totalmoney")));
			Assert.Equal ((1, false), (PlayerPrefs.GetInt ("unlockedLevels"), PlayerPrefs.HasKey ("NoAdsDone")));
			GoogleIAB.setAnswerPaidForTest (paid == 1);
			for (int i = 1; i <= 8; i++) {
				Tap ("buy_btn" + i);
				Wait (0.2f);
			}
		}
		Assert.Equal (("PURCHASED", "CONTINUE", 1070000), (Text ("gunCost"), Text ("continueTxt"), PlayerPrefs.GetInt ("totalmoney")));
		Assert.Equal ((20, "true"), (PlayerPrefs.GetInt ("unlockedLevels"), PlayerPrefs.GetString ("NoAdsDone")));
		for (int g = 1; g <= 9; g++)
			Assert.Equal ("true", PlayerPrefs.GetString ("gununlocked" + g));
		// Level 20's lock is gone once 20 levels are unlocked.
		Assert.Null (Obj ("lock20"));
	}

	[Fact]
	public void OwnedPurchasesAreConsumedAndPricesStored ()
	{
		GoogleIAB.ownedPurchases.Add (new GooglePurchase { productId = skus [3] });
		GoogleIAB.skuInfos.Add (new GoogleSkuInfo { productId = skus [0], price = "$1.99" });
		Load ("Store_San");
		// Owned purchases are consumed between 4.8 and 5.1 seconds after load, granting 20000 for
		// skus[3].
		Wait (4.8f);
		Assert.Equal (0, PlayerPrefs.GetInt ("totalmoney"));
		Wait (0.3f);
		Assert.Equal (20000, PlayerPrefs.GetInt ("totalmoney"));
		Assert.Empty (GoogleIAB.ownedPurchases);
		GoogleIAB.ownedPurchases.Add (new GooglePurchase { productId = skus [4] });
		Press ("Store.Btn1");
		// Pressing Btn1 also consumes the owned skus[4], adding 50000, and NoAdsDone stays unset.
		Assert.Equal ((70000, false), (PlayerPrefs.GetInt ("totalmoney"), PlayerPrefs.HasKey ("NoAdsDone")));
		Assert.Equal ("BUY", Text ("price1"));
		Load ("Store_San");
		// The price from skuInfos shows only after the scene reloads.
		Assert.Equal (("$1.99", "70000"), (Text ("price1"), Text ("storeMoneyTxt")));
	}
}
