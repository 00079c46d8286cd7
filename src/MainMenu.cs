/*
 * Drives a main menu built from GUITexture elements. At start it seeds default gun preferences,
 * scales every texture to the screen from a 1280x800 layout, and hides the remove-ads button once
 * that purchase is recorded. Each frame, it tests left clicks against button screen rectangles and
 * handles Escape. Pages switch by translating hud, OPtions and HELP one unit and checking whether
 * their y is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	public GUITexture achievements;
	public GUITexture leaderboard;
	public GUITexture store;
	public GameObject quitpage;
	public GUITexture tittle;
	public GUITexture removeads;
	public GUITexture BG;
	public GUITexture Back;
	public GUITexture play;
	public GUITexture MoreGames;
	public GUITexture Settingsbtn;
	public GUITexture Settingsbg;
	public GUITexture Loading;
	public GUITexture MoreGames1;
	public GUITexture helpbtn;
	public GUITexture helpbg;
	public GUITexture helpcloseback;
	public GameObject OPtions;
	public GameObject hud;
	public GameObject HELP;
	public GUITexture[] allTextures;
	/// <summary>
	/// These are the layout dimensions that the width and height arguments of GuiTextureSizer are
	/// measured against.
	/// </summary>
	float buildTexPageWidth=1280;
	float buildTexPageHeight=800;

	/// <summary>
	/// Places the inset at 0,0 and scales the layout size by the screen-to-layout ratio; e.g. a
	/// 120x76 button on a 1920x1080 screen becomes 180x102.6.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new UnityEngine.Rect(0,0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height *(textureHeight/ buildTexPageHeight) );
	}

	void Awake()
	{
		// The quit page is hidden by scaling to zero rather than deactivating, so
		// its scale, not activeInHierarchy, tells whether it is shown.
		quitpage.transform.localScale = new Vector3(0, 0, 0);
	}
	void Start()
	{
		// Defaults are written only for missing keys, so saved choices survive: gun 1 starts
		// selected and unlocked, and guns 2 to 10 start locked.
		if (!PlayerPrefs.HasKey ("SelectedGunNumber")) 
		{
			PlayerPrefs.SetInt ("SelectedGunNumber", 1);
		}
		if(!PlayerPrefs.HasKey("Gun1UnLocked"))
		{
			PlayerPrefs.SetInt("Gun1UnLocked",1);
		}
		if(!PlayerPrefs.HasKey("Gun2UnLocked"))
		{
			PlayerPrefs.SetInt("Gun2UnLocked",0);
		}
		if(!PlayerPrefs.HasKey("Gun3UnLocked"))
		{
			PlayerPrefs.SetInt("Gun3UnLocked",0);
		}
		if(!PlayerPrefs.HasKey("Gun4UnLocked"))
		{
			PlayerPrefs.SetInt("Gun4UnLocked",0);
		}
		if(!PlayerPrefs.HasKey("Gun5UnLocked"))
		{
			PlayerPrefs.SetInt("Gun5UnLocked",0);
		}
		if(!PlayerPrefs.HasKey("Gun6UnLocked"))
		{
			PlayerPrefs.SetInt("Gun6UnLocked",0);
		}
		if(!PlayerPrefs.HasKey("Gun7UnLocked"))
		{
			PlayerPrefs.SetInt("Gun7UnLocked",0);
		}
		if(!PlayerPrefs.HasKey("Gun8UnLocked"))
		{
			PlayerPrefs.SetInt("Gun8UnLocked",0);
		}
		if(!PlayerPrefs.HasKey("Gun9UnLocked"))
			PlayerPrefs.SetInt("Gun9UnLocked",0);
		if(!PlayerPrefs.HasKey("Gun10UnLocked"))
			PlayerPrefs.SetInt("Gun10UnLocked",0);




		if (gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
		}
		



		// Rescales every child texture from its inset as placed; the textures sized below are then
		// set from their own layout sizes, so each is scaled once.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		for (int j = 0; j < allTextures.Length; j++) {
			GuiTextureSizer(allTextures[j], allTextures[j].pixelInset.width, allTextures[j].pixelInset.height);

		}

		// Scaling is per axis, so play's 128x128 becomes 192x172.8 on a 1920x1080 screen and stays
		// square only at 16:10.
		GuiTextureSizer(achievements, 120f, 76f);
		GuiTextureSizer(store, 120f, 76f);
		GuiTextureSizer(leaderboard, 120f, 76f);
		GuiTextureSizer(Loading, 1280f, 800f);
		
		GuiTextureSizer(BG, 1280f, 800f);
		GuiTextureSizer(tittle, 700f, 412f);
		
		GuiTextureSizer(Back, 120f, 76f);
		GuiTextureSizer(play, 128, 128f);
		GuiTextureSizer(Settingsbtn, 276f, 112f);
		
		GuiTextureSizer(Settingsbg, 918f, 637f);
		GuiTextureSizer(MoreGames, 276f, 112f);
		
		GuiTextureSizer(MoreGames1, 276f, 112f);
		GuiTextureSizer(helpbtn, 276f, 112f);
		
		
		GuiTextureSizer(helpbg, 696f, 672f);
		GuiTextureSizer(helpcloseback, 92f, 88f);
		GuiTextureSizer(removeads, 160f, 144f);

	
		// The button is hidden only when the string stored under the NoAdsDone key is exactly
		// "true".
		if (PlayerPrefs.GetString(gameConfigs.NoAdsDone) == "true") 
		{
			removeads.gameObject.SetActive(false);
		}
		

	}
	
		void ShowQuitPage()
		{
			quitpage.transform.localScale = new Vector3(1, 1, 1);
		}
		
		void HideQuitPage()
		{
			quitpage.transform.localScale = new Vector3(0, 0, 0);
		}
	void ShowMenu()
		{
				
				Application.LoadLevel("MainMenu");
		}
	void  MoveHelpBack()
	{
		HELP.transform.Translate(0,1, 0);
	}
	
	
	
	
	
	
	void Update()
	{
		
		// Conditions are read when the key is pressed and the moves run 0.5 s later; in each pair
		// below, the quit page is shown or hidden by its scale, and help is either left or
		// settings exited.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(hud.transform.position.y==0 && quitpage.transform.localScale == Vector3.zero)
			{
				Invoke("ShowQuitPage", 0.5f);
			}
			if (hud.transform.position.y == 0 && quitpage.transform.localScale != Vector3.zero)
			{
				Invoke("HideQuitPage", 0.5f);
			}
			// With OPtions at y 0 (settings in front), Escape returns to the menu when help is
			// away, and otherwise just sends help back up.
			if(OPtions.transform.position.y==0)
			{
				if(HELP.transform.position.y!=0)
				{
					Invoke("MenuPage",0.5f);
				}
			}
			
			if(OPtions.transform.position.y==0)
			{
				if(HELP.transform.position.y==0)
				{
					Invoke("MoveHelpBack",0.5f);
				}
			}
		}

		


		// Clicks are ignored while the quit page is shown; every button rect is tested separately,
		// so overlapping rects can each fire.
		if (Input.GetMouseButtonDown(0)&&(quitpage.transform.localScale == Vector3.zero))
		{

	
				
				if (store.GetScreenRect().Contains(Input.mousePosition))
				{
					Application.LoadLevel("Store");
				}

				if (achievements.GetScreenRect().Contains(Input.mousePosition))
				{
					print("ach");
			iTween.PunchScale(achievements.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
			SoundController.Static.PlayClickSound();

					GSConfig.ShowAchievements();

				}
				
							if (leaderboard.GetScreenRect().Contains(Input.mousePosition))
							{
					print("Ldb");
				iTween.PunchScale(leaderboard.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
									SoundController.Static.PlayClickSound();

					GSConfig.ShowLeaderBoard();
							}
		
				
				
							// The Loading overlay appears only when settings are not in front; the
							// GunSelection load follows 0.5 s later through gototheme.
							if (play.GetScreenRect().Contains(Input.mousePosition))
				{
			iTween.PunchScale(play.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
			SoundController.Static.PlayClickSound();
					if(OPtions.transform.position.y != 0)
					{
						Loading.GetComponent<GUITexture>().enabled = true;
					}
					Invoke("gototheme", 0.5f);
				}
			
				// The rect is tested even when the button is hidden, so the active check keeps a
				// hidden button from starting a purchase of the first listed SKU.
				if(removeads.GetScreenRect().Contains(Input.mousePosition)&& removeads.gameObject.active)
				{
					GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [0]);
					
					
				}

		

				if (Settingsbtn.GetScreenRect().Contains(Input.mousePosition))
				{
					SoundController.Static.PlayClickSound();
					print("options");
			iTween.PunchScale(Settingsbtn.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
			
					
					Invoke("SettingsPage",0.5f);
				}
		
				if (Back.GetScreenRect().Contains(Input.mousePosition))
				{
					SoundController.Static.PlayClickSound();
					iTween.PunchScale(Back.gameObject, iTween.Hash("x", -0.01, "y", -0.01));

					Invoke("MenuPage",0.5f);
				}

		
		
				// Help moves HELP down after 0.4 s; the close button moves it straight back up, as
				// MoveHelpBack does.
				if (helpbtn.GetScreenRect().Contains(Input.mousePosition))
				{


			iTween.PunchScale(helpbtn.gameObject, iTween.Hash("x", -0.01, "y", -0.01));

					Invoke("helpPage",0.4f);
				    SoundController.Static.PlayClickSound();
				}
				if (helpcloseback.GetScreenRect().Contains(Input.mousePosition))
				{

			iTween.PunchScale(helpcloseback.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
			SoundController.Static.PlayClickSound();
					HELP.transform.Translate(0, 1, 0);
				}
			
				if (MoreGames.GetScreenRect().Contains(Input.mousePosition))
				{
					iTween.PunchScale(MoreGames.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
					SoundController.Static.PlayClickSound();



					Application.OpenURL("market://search?q=pub:Sample Publisher");
					print("moregames");
				}

				if (MoreGames1.GetScreenRect().Contains(Input.mousePosition))
				{
					iTween.PunchScale(MoreGames1.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
					SoundController.Static.PlayClickSound();
					print("moregames1");	
					Application.OpenURL("market://search?q=pub:Sample Publisher");
				}

		
		}
		
		
	}
	/// <summary>
	/// SettingsPage and MenuPage are inverse one-unit moves, so one MenuPage must follow each
	/// SettingsPage to bring hud back to y 0.
	/// </summary>
	void SettingsPage()
	{
		hud.transform.Translate(0, -1 , 0);
		OPtions.transform.Translate(0, -1 , 0);
	}

	void gototheme()
	{
		Application.LoadLevel ("GunSelection");
	}
	void MenuPage()
	{
		hud.transform.Translate(0, 1 , 0);
		OPtions.transform.Translate(0, 1 , 0);
	}
	void helpPage()
	{
		HELP.transform.Translate(0, -1 , 0);
	}
	
}
