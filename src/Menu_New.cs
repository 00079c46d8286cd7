/*
 * Runs a panel-based main menu. At start it slides the play, settings and leaderboard buttons into
 * place, initializes Unity Ads if needed, runs menu-page actions when gameConfigs.mee exists, and
 * signs in to Play Games Services while the GSAuth preference is absent. Public handlers switch
 * between the menu, settings and quit panels, load scenes, open store pages and toggle global
 * sound. Escape brings up the quit panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Menu_New : MonoBehaviour {

	public AudioClip btnSound;
	public GameObject MenuPanel;
	public GameObject SettingsPanel;
	public GameObject QuitPanel;
	public GameObject Playbutton;
	public GameObject SettingsButton;
	public GameObject LBButton;
	public GameObject Soundon;
	public GameObject Soundoff;
	// Use this for initialization
	void Start () {
		
        UiTween ();
        // Initialization runs only when ads are not yet initialized, so reopening the menu does
        // not repeat it.
        if(!Advertisement.isInitialized)
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.MENU_page, 1);	
			PlusButtonsAPIExample.mee.ShoweButtons();
		}
			// GSAuth is set before authenticating, so sign-in is attempted only once even if it
			// fails.
			if(!PlayerPrefs.HasKey("GSAuth"))
			{
				PlayerPrefs.SetInt("GSAuth",1);
				Prime31.PlayGameServices.authenticate();
			}
	}
	void Update () {
		// Escape shows the quit panel from either menu or settings; No reopens only the menu
		// panel, leaving settings closed.
		if (Input.GetKeyDown (KeyCode.Escape)) {
						print ("escape");
						QuitPanel.SetActive (true);
						MenuPanel.SetActive (false);
						SettingsPanel.SetActive (false);

		}

	}

	public void yes()
	{
	Application.Quit ();

	}
	public void No()
	{
		MenuPanel.SetActive (true);
		QuitPanel.SetActive (false);
	}
	public void Play()
	{
		print ("Play");
		Application.LoadLevel ("GunSelection_San");
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);
	}
	public void MG()
	{
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);
		print ("MG");
		Application.OpenURL ("market://search?q=pub:Sample Publisher");
	}
	public void Ach()
	{
		print ("Ach");
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);
        GSConfig.ShowAchievements();
	
        
	}
	public void LB()
	{
         print ("LG");
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);
        GSConfig.ShowLeaderBoard();
	}
	public void Settings()
	{
		print ("Settings");
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);
		MenuPanel.SetActive (false);
		SettingsPanel.SetActive (true);
	}
	public void Store()
	{
		print ("Store");
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);
		Application.LoadLevel ("Store_San");
	}


	public void SettingsBAck()
	{
		print ("SettingsBAck");
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);
		MenuPanel.SetActive (true);
		SettingsPanel.SetActive (false);
	}
	/// <summary>
	/// The sound toggle lives only in AudioListener.volume and the button swap; nothing here stores
	/// it in preferences.
	/// </summary>
	public void soundOff()
	{
		print ("soundoff");
		Soundoff.gameObject.SetActive(false);
		Soundon.gameObject.SetActive(true);
		
		AudioListener.volume=0f;
	}
	
	public void soundOn()
	{
		print ("soundon");
		
		
	    Soundoff.gameObject.SetActive(true);
		Soundon.gameObject.SetActive(false);
		AudioListener.volume=1f;
	}

    /// <summary>
    /// UI ITween Functions
    /// </summary>
    private void UiTween()
    {
        // MoveFrom sets each button's local y to -585.5 and eases it back to its placed position
        // over one second; play starts 0.2 s before the other two.
        iTween.MoveFrom(Playbutton.gameObject, iTween.Hash(
                "y", -585.5f,
                "time", 1,
                "delay", 0.1f,
                "easetype", "easeOutExpo",
                "islocal", true
                ));
        iTween.MoveFrom(SettingsButton.gameObject, iTween.Hash(
                "y", -585.5f,
                "time", 1,
                "delay", 0.3f,
                "easetype", "easeOutExpo",
                "islocal", true
                ));
        iTween.MoveFrom(LBButton.gameObject, iTween.Hash(
                "y", -585.5f,
                "time", 1,
                "delay", 0.3f,
                "easetype", "easeOutExpo",
                "islocal", true
                ));
    }
}
