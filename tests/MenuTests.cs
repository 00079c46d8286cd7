/*
 * Checks the Menu_San and Menu scenes. On Menu_San it checks panels, sound, store and quit. On
 * Menu it checks sign-in, the page flow between menu, gun selection, store and settings with the
 * camera moves, the buy and quit popups, the free gift timer, stored switches, game services and
 * Escape from result scenes. Page changes are read from Menu.currentPage and the camera position,
 * timed by Wait. Output counts read the printed log, which builds up over the whole test.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Counts literal occurrences, because Regex.Escape keeps the text from being read as a
	/// pattern.
	/// </summary>
	int Count (string s) { return Regex.Matches (Output, Regex.Escape (s)).Count; }
	static Vector3 Cam { get { return Camera.main.transform.position; } }

	[Fact]
	public void MenuSanPlayReachesGunSelection ()
	{
		Load ("Menu_San");
		Press ("Menu_New.Play");
		Assert.Equal ("GunSelection_San", Scene);
		Assert.Contains ("sound PLAY BUTTON", Output);
	}

	[Fact]
	public void MenuSanPanelsSoundStoreAndQuit ()
	{
		Load ("Menu_San");
		Press ("Menu_New.Settings");
		Assert.Null (Obj ("MenuPanel"));
		Press ("Menu_New.soundOff");
		// Sound off sets the listener volume to 0 and swaps which sound button is active.
		Assert.Equal (0, AudioListener.volume);
		Assert.NotNull (Obj ("SoundOnButton"));
		Assert.Null (Obj ("SoundOffButton"));
		Press ("Menu_New.SettingsBAck");
		Assert.Null (Obj ("SettingsPanel"));
		// Exactly one PLAY BUTTON sound line has been printed by this point.
		Assert.Equal (1, Count ("sound PLAY BUTTON"));
		Press ("Menu_New.Settings");
		Press ("Menu_New.soundOn");
		Assert.Equal (1, AudioListener.volume);
		Assert.NotNull (Obj ("SoundOffButton"));
		// Escape opens the quit panel and hides both other panels; No brings back only the menu
		// panel.
		Escape ();
		Assert.NotNull (Obj ("QuitPanel"));
		Assert.Null (Obj ("SettingsPanel"));
		Assert.Null (Obj ("MenuPanel"));
		Press ("Menu_New.No");
		Assert.Null (Obj ("QuitPanel"));
		Assert.NotNull (Obj ("MenuPanel"));
		Assert.Null (Obj ("SettingsPanel"));
		Press ("Menu_New.Store");
		Assert.Equal ("Store_San", Scene);
		Load ("Menu_San");
		Press ("Menu_New.yes");
		Assert.True (Host.HasQuit);
	}

	[Fact]
	public void SignInOnlyOnFirstLaunch ()
	{
		Load ("Menu");
		Load ("Menu");
		Assert.Equal (1, PlayerPrefs.GetInt ("GSAuth"));
		PlayerPrefs.DeleteAll ();
		Load ("Menu_San");
		Load ("Menu_San");
		// Output holds every load's calls, so 2 means one sign-in for each first launch, since the
		// prefs are cleared between the pairs.
		Assert.Equal (2, Count ("PlayGameServices.authenticate"));
	}

	[Fact]
	public void MenuPlayMovesToGunSelectionAndBack ()
	{
		Load ("Menu");
		Tap ("playBtn");
		Wait (1);
		// One second after play the page is still menu, and the back taps keep it there with the
		// camera in defaultCam.
		Assert.Equal ("menu", Menu.currentPage);
		Tap ("levelSelBack");
		Tap ("gunSelBack");
		Wait (1.2f);
		Assert.Equal ("menu", Menu.currentPage);
		Assert.True (Menu._instance.camAnimator.GetCurrentAnimatorStateInfo (0).IsName ("defaultCam"));
		Tap ("playBtn");
		Wait (0.5f);
		Assert.Equal ("menu", Menu.currentPage);
		Wait (0.7f);
		// A second play switches the page between 0.5 and 1.2 s and marks the visit as coming from
		// the menu play path.
		Assert.Equal ("gunselection", Menu.currentPage);
		Assert.True (Menu.fromGunSelection);
		Tap ("storeBtn");
		// On gun selection, the store and settings taps leave the page unchanged.
		Tap ("settingBtn");
		Wait (1.2f);
		Assert.Equal ("gunselection", Menu.currentPage);
		Tap ("gunSelBack");
		Wait (1.2f);
		Assert.Equal ("menu", Menu.currentPage);
		Assert.False (Menu.fromGunSelection);
	}

	[Fact]
	public void MenuStoreAndSettingsMoveTheCamera ()
	{
		Load ("Menu");
		Wait (1);
		Tap ("storeBtn");
		Wait (0.2f);
		Assert.Equal ("store", Menu.currentPage);
		// The store page disables the camera animator. After 3 more seconds the camera sits at
		// storeCamPos.
		Assert.False (Menu._instance.camAnimator.enabled);
		Wait (3);
		Assert.Equal (Obj ("storeCamPos").transform.position, Cam);
		Tap ("storeBack");
		// Leaving the store takes between 2.8 and 3.2 s, and the animator comes back on.
		Wait (2.8f);
		Assert.Equal ("store", Menu.currentPage);
		Wait (0.4f);
		Assert.Equal ("menu", Menu.currentPage);
		Assert.True (Menu._instance.camAnimator.enabled);
		Assert.Equal (Obj ("menuCamPos").transform.position, Cam);
		Tap ("settingBtn");
		Wait (1.7f);
		Assert.Equal ("settings", Menu.currentPage);
		Assert.Equal (Obj ("settingCamePos").transform.position, Cam);
	}

	[Fact]
	public void BuyPopupNoHidesYesOpensStoreFromGunSelection ()
	{
		Load ("Menu");
		Menu m = Menu._instance;
		Wait (1);
		foreach (string b in new[] { "noBtnBuy", "yesBtnBuy", "playBtn", "yesBtnBuy" }) {
			m.buyPopUp.SetActive (true);
			m.blackBg.SetActive (true);
			Tap (b);
			Wait (1.2f);
			// Each pass re-shows the popup and background. Only the play tap leaves either one
			// active; the yes taps end on the store page.
			Assert.Equal (b == "playBtn", m.buyPopUp.activeSelf || m.blackBg.activeSelf);
		}
		Assert.Equal ("store", Menu.currentPage);
		Wait (3);
		Tap ("storeBack");
		Wait (2.8f);
		Assert.Equal ("store", Menu.currentPage);
		Wait (0.4f);
		// Because the store was reached from gun selection, leaving it returns there, at gsCamPos.
		Assert.Equal ("gunselection", Menu.currentPage);
		Assert.Equal (Obj ("gsCamPos").transform.position, Cam);
	}

	[Fact]
	public void FreeGiftTimerMadeOnceAndKept ()
	{
		Load ("Menu");
		Assert.True (Menu.isFreeGiftInstantiate);
		Load ("LevelSelection");
		Wait (1.1f);
		Load ("Menu");
		Wait (0.1f);
		var timers = Host.ActiveObjects.Where (o => o.GetComponent<FreeGiftTimer> ()).ToList ();
		Assert.Single (timers);
		// Only one timer object exists after returning to Menu, showing 9:59.
		Assert.Equal ("9:59", timers [0].GetComponent<FreeGiftTimer> ().TimerGui.text);
	}

	[Fact]
	public void SettingsSwitchesStoredAndMuteMenuMusic ()
	{
		Load ("Menu");
		Tap ("soundBtn");
		Assert.Equal (1, PlayerPrefs.GetInt ("soundKey"));
		Assert.NotNull (Obj ("sndOffTxt"));
		Assert.Null (Obj ("sndOnTxt"));
		Tap ("MusicBtn");
		Assert.Equal (1, PlayerPrefs.GetInt ("musicKey"));
		Assert.True (Menu._instance.menuBg.mute);
		Assert.NotNull (Obj ("musicOffTxt"));
		Load ("Menu");
		// Both switches survive a reload. Tapping them again clears both keys and unmutes the
		// music.
		Assert.True (Menu._instance.menuBg.mute);
		Assert.NotNull (Obj ("sndOffTxt"));
		Tap ("MusicBtn");
		Tap ("soundBtn");
		Assert.False (Menu._instance.menuBg.mute);
		Assert.Equal (0, PlayerPrefs.GetInt ("musicKey") + PlayerPrefs.GetInt ("soundKey"));
		Assert.NotNull (Obj ("musicOnTxt"));
		Assert.NotNull (Obj ("sndOnTxt"));
	}

	[Fact]
	public void LeaderboardAndAchievementsReachGameServices ()
	{
		Load ("Menu_San");
		Press ("Menu_New.LB");
		Press ("Menu_New.Ach");
		Load ("Menu");
		Tap ("lb_btn");
		Tap ("ach_btn");
		Wait (0.2f);
		Load ("MainMenu");
		Tap ("leaderboard");
		Tap ("achievements");
		// Each of the three menus adds one leaderboard and one achievements call.
		Assert.Equal (3, Count ("PlayGameServices.showLeaderboard YOUR_LEADERBOARD_ID"));
		Assert.Equal (3, Count ("PlayGameServices.showAchievements"));
	}

	[Fact]
	public void EscapeFromResultOpensGunSelection ()
	{
		LevelSelectionCs.selectedLevel = 1;
		foreach (string scene in new[] { "LevelComplete", "LevelFailedd" }) {
			// Cleared on each pass so the check below shows that Escape itself set the page.
			Menu.currentPage = null;
			Load (scene);
			Escape ();
			Assert.Equal ("Menu", Scene);
			Wait (0.1f);
			// Escape loads Menu at once, and the page is gunselection after 0.1 s.
			Assert.Equal ("gunselection", Menu.currentPage);
			Assert.False (Menu.fromLevelComplete);
		}
	}

	[Fact]
	public void QuitPageTogglesCancelsAndQuits ()
	{
		Load ("Menu");
		Transform page = Obj ("quitPage").transform;
		GameObject bg = Menu._instance.blackBg;
		Press ("QuitPageCs.CheckQuit");
		Assert.Equal (Vector3.one, page.localScale);
		Assert.True (bg.activeSelf);
		Press ("QuitPageCs.CheckQuit");
		Assert.Equal (Vector3.zero, page.localScale);
		Assert.False (bg.activeSelf);
		Press ("QuitPageCs.CheckQuit");
		Tap ("noBtnQuit");
		// No closes the page between 0.25 and 0.35 s and hides the background.
		Wait (0.25f);
		Assert.Equal (Vector3.one, page.localScale);
		Wait (0.1f);
		Assert.Equal (Vector3.zero, page.localScale);
		Assert.False (bg.activeSelf);
		Tap ("yesBtnQuit");
		Assert.True (Host.HasQuit);
	}
}
