/*
 * Checks the MainMenu scene: loading gun selection, sizing GUI textures for the screen, seeding
 * saved defaults, the store, the settings and help pages, the quit page on Escape, buying ad
 * removal and the click sound. Pages are judged by their y position, with 0 on screen and -1 or 1
 * off it.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
	static float Y (string name) { return Obj (name).transform.position.y; }

	[Fact]
	public void PlayLoadsGunSelectionAfterHalfSecond ()
	{
		Load ("MainMenu");
		Tap ("play");
		// The scene is still MainMenu, with Loading shown, at 0.45 s and has changed by 0.55 s.
		Wait (0.45f);
		Assert.True (Find<MainMenu> ().Loading.enabled);
		Assert.Equal ("MainMenu", Scene);
		Wait (0.1f);
		Assert.Equal ("GunSelection", Scene);
	}

	[Fact]
	public void TexturesSizedOnceForTheScreen ()
	{
		Screen.width = 1920;
		Screen.height = 1200;
		Load ("MainMenu");
		// At 1920 by 1200 the achievements inset is 180 by 114. After the height changes to 1080,
		// the level's pause button is 120 by 120.
		Assert.Equal (new Rect (0, 0, 180, 114), Obj ("achievements").GetComponent<GUITexture> ().pixelInset);
		Screen.height = 1080;
		PlayLevel (1);
		Assert.Equal (new Rect (0, 0, 120, 120), Obj ("Pausebutton").GetComponent<GUITexture> ().pixelInset);
	}

	[Fact]
	public void DefaultsSeededOnlyWhenMissing ()
	{
		PlayerPrefs.SetInt ("SelectedGunNumber", 4);
		PlayerPrefs.SetInt ("Gun3UnLocked", 1);
		Load ("MainMenu");
		Assert.Equal (4, PlayerPrefs.GetInt ("SelectedGunNumber"));
		for (int i = 1; i <= 10; i++)
			Assert.Equal (i % 2 == 1 && i < 4 ? 1 : 0, PlayerPrefs.GetInt ("Gun" + i + "UnLocked", 9));
	}

	[Fact]
	public void StoreTapLoadsStore ()
	{
		Load ("MainMenu");
		Tap ("store");
		Assert.Equal ("Store", Scene);
	}

	[Fact]
	public void SettingsAndHelpPagesMoveByY ()
	{
		Load ("MainMenu");
		Tap ("Settingsbtn");
		// Back cannot be tapped until the settings page has arrived.
		Assert.False (Host.Tap ("Back"));
		Wait (0.5f);
		Assert.Equal (new[] { -1f, 0, 1 }, new[] { Y ("hud"), Y ("OPtions"), Y ("HELP") });
		Tap ("helpbtn");
		Wait (0.4f);
		Assert.Equal (0, Y ("HELP"));
		Tap ("helpcloseback");
		Assert.Equal (1, Y ("HELP"));
		Tap ("helpbtn");
		Wait (0.4f);
		// Escape from help closes help and leaves the options page showing.
		Escape ();
		Wait (0.5f);
		Assert.Equal (new[] { -1f, 0, 1 }, new[] { Y ("hud"), Y ("OPtions"), Y ("HELP") });
		Tap ("Back");
		Wait (0.5f);
		Assert.Equal (new[] { 0f, 1, 1 }, new[] { Y ("hud"), Y ("OPtions"), Y ("HELP") });
		Tap ("Settingsbtn");
		Wait (0.5f);
		Escape ();
		Wait (0.5f);
		Assert.Equal (new[] { 0f, 1 }, new[] { Y ("hud"), Y ("OPtions") });
	}

	[Fact]
	public void QuitPageOnEscapeBlocksTaps ()
	{
		Load ("MainMenu");
		Transform quit = Obj ("quitpage").transform;
		Assert.Equal (Vector3.zero, quit.localScale);
		Escape ();
		// The quit page grows from zero to full scale between 0.45 and 0.55 s.
		Wait (0.45f);
		Assert.Equal (Vector3.zero, quit.localScale);
		Wait (0.1f);
		Assert.Equal (Vector3.one, quit.localScale);
		// While it is open, the store and settings taps do nothing.
		Tap ("store");
		Tap ("Settingsbtn");
		Wait (0.6f);
		Assert.Equal ("MainMenu", Scene);
		Assert.Equal (0, Y ("hud"));
		Escape ();
		Wait (0.5f);
		Assert.Equal (Vector3.zero, quit.localScale);
		Tap ("store");
		Assert.Equal ("Store", Scene);
	}

	[Fact]
	public void RemoveAdsPurchasedThenHidden ()
	{
		Load ("MainMenu");
		Tap ("removeads");
		string sku = InAppPurchaseManager.allSkus [0];
		// An unpaid purchase prints a line and stores no NoAdsDone value.
		Assert.Contains ("billing purchase " + sku + " unpaid", Output);
		Assert.Equal ("", PlayerPrefs.GetString ("NoAdsDone"));
		// Once billing answers paid, the same tap stores "true", and a reload removes the button.
		GoogleIAB.setAnswerPaidForTest (true);
		Tap ("removeads");
		Assert.Equal ("true", PlayerPrefs.GetString ("NoAdsDone"));
		Load ("MainMenu");
		Assert.Null (Obj ("removeads"));
	}

	[Fact]
	public void ClickSoundFollowsSoundSwitch ()
	{
		Load ("MainMenu");
		Tap ("Settingsbtn");
		Assert.Contains ("sound click", Output);
		Wait (0.5f);
		// soundKey 1 turns the click off, so Back and help add no second click line.
		PlayerPrefs.SetInt ("soundKey", 1);
		Tap ("Back");
		Tap ("helpbtn");
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (Output, "sound click"));
	}
}
