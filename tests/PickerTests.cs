/*
 * Checks the gun picker on GunSelection_San and on Menu, and the level picker on LevelSelection.
 * The gun tests cover coin purchases, wrapping, arrows hidden at the ends, the share and watch
 * offers, and sending players who can't pay to the store. The level tests cover loading through
 * the loading scene, skipping locked levels and where the picker opens. The gun screen state is
 * read as one string of cost, continue label and money.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickerTests : Play
{
	static string Texts () { return Text ("gunCost") + " " + Text ("continueTxt") + " " + Text ("gunMoneyTxt"); }

	[Fact]
	public void GunScreenBuysWithCoinsThenContinues ()
	{
		PlayerPrefs.SetInt ("totalmoney", 2500);
		PlayerPrefs.SetInt ("SelectedGunNumberNew", 3);
		Load ("GunSelection_San");
		// Stored gun number 3 shows a 1000 cost against 2500 coins.
		Assert.Equal ("1000 BUY 2500", Texts ());
		Press ("GunSelectionCs.Continuebtn");
		Assert.Equal ("PURCHASED CONTINUE 1500", Texts ());
		// Buying takes 1000, leaving 1500, and sets gununlocked2, so this gun's key number is one
		// lower than the stored gun number.
		Assert.Equal ((1500, "true"), (PlayerPrefs.GetInt ("totalmoney"), PlayerPrefs.GetString ("gununlocked2")));
		Press ("GunSelectionCs.Continuebtn");
		Assert.Equal (("LevelSelection", 2), (Scene, GunSelectionCs.selectedGun));
	}

	[Fact]
	public void GunScreenWrapsHidesArrowsAtEndsAndOffersShareOrWatch ()
	{
		string[] buttons = { "prevBtnGun", "nextBtnGun", "shareBtn", "costBtn", "continueGsBtn", "watchBtn1", "watchBtn2", "watchBtn3" };
		System.Func<string> shown = () => string.Join (" ", buttons.Where (b => Obj (b) != null));
		PlayerPrefs.SetString ("gununlocked3", "true");
		Load ("GunSelection_San");
		// With no saved selection the first gun is free and only the next arrow shows.
		Assert.Equal ("FREE CONTINUE 0", Texts ());
		Assert.Equal ("nextBtnGun costBtn continueGsBtn", shown ());
		Press ("GunSelectionCs.Prev");
		// Prev from the first gun wraps to the tenth, at 60000, and only the prev arrow shows.
		Assert.True (Obj ("Gun10") && !Obj ("Gun1"));
		Assert.Equal ("60000 BUY 0", Texts ());
		Assert.Equal ("prevBtnGun costBtn continueGsBtn", shown ());
		Press ("GunSelectionCs.Next");
		Assert.True (Obj ("Gun1") && !Obj ("Gun10"));
		Press ("GunSelectionCs.Next");
		// The second gun is offered by sharing, the third by watchBtn1.
		Assert.Equal ("SHARE BUY 0", Texts ());
		Assert.Equal ("prevBtnGun nextBtnGun shareBtn", shown ());
		Press ("GunSelectionCs.Next");
		Assert.Equal ("prevBtnGun nextBtnGun costBtn continueGsBtn watchBtn1", shown ());
		Press ("GunSelectionCs.Next");
		// The fourth gun reads PURCHASED because of gununlocked3, and the fifth offers watchBtn3.
		Assert.Equal ("PURCHASED CONTINUE 0", Texts ());
		Assert.Equal ("prevBtnGun nextBtnGun costBtn continueGsBtn", shown ());
		Press ("GunSelectionCs.Next");
		Assert.Equal ("prevBtnGun nextBtnGun costBtn continueGsBtn watchBtn3", shown ());
		// Continue on an unowned gun without coins opens the store and spends nothing.
		Press ("GunSelectionCs.Continuebtn");
		Assert.Equal ("Store_San", Scene);
		Assert.Equal (0, PlayerPrefs.GetInt ("totalmoney"));
	}

	[Fact]
	public void MenuGunCollidersWrapBuyEverywhereAndContinue ()
	{
		PlayerPrefs.SetInt ("totalmoney", 1200);
		PlayerPrefs.SetInt ("SelectedGunNumberNew", 2);
		Load ("Menu");
		Tap ("prevBtnGun");
		// The picker starts on the stored gun 2; prev reaches gun 1 and hides the prev arrow.
		Assert.True (Obj ("Gun1") && !Obj ("prevBtnGun"));
		Tap ("nextBtnGun");
		Tap ("nextBtnGun");
		Assert.NotNull (Obj ("prevBtnGun"));
		Tap ("continueGsBtn");
		// Gun 3 costs 1000 of 1200, leaving 200 across all three money texts.
		Assert.Equal ("PURCHASED CONTINUE 200", Texts ());
		Assert.Equal (("200", "200", "true"), (Text ("levelMoneyTxt"), Text ("storeMoneyTxt"), PlayerPrefs.GetString ("gununlocked2")));
		Tap ("nextBtnGun");
		Tap ("continueGsBtn");
		// With 200 coins, gun 4 sends the player to the store.
		Assert.Equal ("Store_San", Scene);
		Load ("Menu");
		// Reloading Menu reopens on gun 4. The owned gun 3 continues to level selection and costs
		// nothing more.
		Assert.NotNull (Obj ("Gun4"));
		Tap ("prevBtnGun");
		Tap ("continueGsBtn");
		Assert.Equal ("LevelSelection", Scene);
		Assert.Equal (200, PlayerPrefs.GetInt ("totalmoney"));
	}

	[Fact]
	public void SharingOnGunScreenUnlocksGunOneButNotFromLevelComplete ()
	{
		PlayerPrefs.SetInt ("SelectedGunNumberNew", 2);
		Load ("GunSelection_San");
		Press ("GunSelectionCs.share");
		// Sharing prints the sharer link, unlocks gun 1 and turns share into continue.
		Assert.Contains ("open url https://www.facebook.com/sharer/sharer.php?u=", Output);
		Assert.Equal ("true", PlayerPrefs.GetString ("gununlocked1"));
		Assert.True (Obj ("continueGsBtn") && !Obj ("shareBtn") && Text ("continueTxt") == "CONTINUE");
		PlayerPrefs.DeleteKey ("gununlocked1");
		LevelSelectionCs.selectedLevel = 1;
		Load ("LevelComplete");
		Tap ("fbShare");
		Wait (0.2f);
		Tap ("shareLC");
		// Three pieces means two sharer links in all: one from the gun screen and one from the
		// level-complete screen, which unlocks nothing.
		Assert.Equal (3, Output.Split ("open url https://www.facebook.com/sharer").Length);
		Assert.False (PlayerPrefs.HasKey ("gununlocked1"));
	}

	[Fact]
	public void LevelContinueLoadsThroughLoadingScene ()
	{
		PlayerPrefs.SetInt ("unlockedLevels", 3);
		Load ("LevelSelection");
		Tap ("continueBtn");
		Wait (0.25f);
		// Continue is still on level selection at 0.25 s; by 0.35 s the level has loaded through
		// the loading scene.
		Assert.Equal ("LevelSelection", Scene);
		Wait (0.1f);
		Assert.Contains ("loading Level3", Output);
		Assert.Equal (("Level3", 3, 3), (Scene, LevelSelectionCs.selectedLevel, PlayerPrefs.GetInt ("Levelclick")));
	}

	[Fact]
	public void LevelPickerWrapsAndSkipsLockedLevels ()
	{
		Load ("LevelSelection");
		Assert.True (!Obj ("lock1") && Obj ("lock2"));
		Tap ("prevBtn");
		Wait (1);
		// Prev from level 1 wraps to the last level. The strip ends near x -57, checked to two
		// decimals.
		Assert.Equal (-57, Obj ("levels").transform.localPosition.x, 2);
		// The continue button is faded to half through iTween's FadeTo print, and its tap on a
		// locked level loads nothing.
		Assert.Contains ("fade continueBtn 0.5", Output);
		Tap ("continueBtn");
		Wait (1);
		Assert.Equal ("LevelSelection", Scene);
		Tap ("nextBtn");
		Wait (1);
		Assert.Equal (0, Obj ("levels").transform.localPosition.x, 2);
		Tap ("continueBtn");
		Wait (0.5f);
		Assert.Equal (("Level1", 1), (Scene, LevelSelectionCs.selectedLevel));
		// after the last level the count is one past the levels: the picker opens on level 20
		PlayerPrefs.SetInt ("unlockedLevels", 21);
		Load ("LevelSelection");
		Wait (1);
		// An unlocked level 20 shows at full scale at the same x -57 that wrapping reached.
		Assert.True (!Obj ("lock20") && Obj ("level20").transform.localScale.x == 1);
		Assert.Equal (-57, Obj ("levels").transform.localPosition.x, 2);
	}
}
