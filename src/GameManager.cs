/*
 * Runs one level of a shooting game. In Start it finds the HUD textures and labels, scales them
 * from a 1280×720 layout to the real screen, and loads the score, bullet and time values. Update
 * then counts the clock down in sixtieths of a second, handles pausing, and checks each frame for
 * a finished level. The other methods change the counters as shots, hits and bonuses happen.
 * Time.timeScale is shared by all of them as the pause flag: 0 freezes play and the clock, and 1
 * means the game is running. Running out of time or bullets freezes the game behind a video popup,
 * while clearing every target loads the LevelComplete scene and stores unlock progress in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{
	public GUITexture transp;
	public GUITexture bulletboard;
	public GUITexture bottleboard;
	public GUITexture scoreboard;
	public GUITexture shootbutton;
	public GUITexture timeboard;
	public GUITexture TopImage;
	
	public GameObject timeuppng;
	public GameObject Outofammo;

	public GUITexture Touchpad;
	public GUITexture pausebtn;

	public GameObject HUD;
	public int levelno;

	public GUIText scoretext;
	public GUIText Totalscoretext;
	public GUIText targettext;
	public GUIText bullettext;
	public GUIText timetext;
	
	public GUIText objectivetargettext;
    public GUIText targetTxt;
    public GUIText titleTxt;
	public GUIText objectivebullettext;
    public GUIText bulletTxt;
	public GUIText objectivetimetext;
    public GUIText timerTxt;

	public GameObject popupGroup;
	public GameObject LevelFail;
	public GameObject LevelComplete;
	public GameObject pausePageCanvas;
	
	/// <summary>
	/// score and TotalScore are static and are loaded from PlayerPrefs in Start; the methods here
	/// change score but never write it back.
	/// </summary>
	public static int score;
	public static int TotalScore;
	public int Tgcount;
	public int btscount;
	public int time;

	/// <summary>
	/// Starting bullets for each level, read at index LevelSelectionCs.selectedLevel - 1, so level
	/// 1 uses bullets[0] and the selected level must lie between 1 and the array's length.
	/// </summary>
	public int[] bullets;
	public int[] targets;

	public static GameManager instance;
	/// <summary>
	/// bulletcount is a static twin of btscount and the two change together, except in
	/// RefillBullets; only btscount is shown, clamped and used by the fail check.
	/// </summary>
	public static int bulletcount;
	public static int Targetcount;
	public static int CurrentLevel;
	
	public GUITexture[] allTextures;

	/// <summary>
	/// Reference screen size: GuiTextureSizer treats the sizes it is given as measured on a
	/// 1280×720 screen.
	/// </summary>
	private float buildTexPageWidth=1280f;
	private float buildTexPageHeight=720f;

	/// <summary>
	/// Start stores the level's starting time here so ContinueOnVideoReward can restore a full
	/// clock.
	/// </summary>
	public int timeToAssign = 0;
	/// <summary>
	/// Holds the fraction of a tick not yet taken off time, carried from frame to frame.
	/// </summary>
	float elapsedTicks;
	private void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		// Each axis is scaled on its own from the anchor: on a 1920×1080 screen a 190×190 button
		// becomes 1920·190/1280 = 285 by 1080·190/720 = 285 pixels.
		guitextureName.pixelInset = new Rect (0f, 0f, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
	}
	void Awake ()
	{
		// Invoke runs on scaled time, so after half a second of play the game freezes at timeScale
		// 0 and stays frozen until something sets it back to 1, as Resume does.
		Invoke ("wait", 0.5f);
		if(!Advertisement.isInitialized)
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	}
	void wait ()
	{
		Time.timeScale = 0;
	}
	void Start ()
	{
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.INGAME_page,1);
		pausePageCanvas.SetActive(false);
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.INGAME_page,2);


		score = PlayerPrefs.GetInt ("Score");
		TotalScore = PlayerPrefs.GetInt ("totalScore");
		transp = GameObject.Find ("transp").GetComponent<GUITexture> ();
		// The overlay starts half a screen left of and below its anchor, is 1.2 times the screen's
		// size, and is hidden straight away.
		transp.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width*1.2f,Screen.height*1.2f);
		transp.gameObject.SetActive(false);
		pausebtn = GameObject.Find ("Pausebutton").GetComponent<GUITexture> ();
		Touchpad = GameObject.Find ("touchpad").GetComponent<GUITexture> ();
		bulletboard = GameObject.Find ("bullet-board").GetComponent<GUITexture> ();
		scoreboard = GameObject.Find ("score-board").GetComponent<GUITexture> ();
		shootbutton = GameObject.Find ("shoot-button").GetComponent<GUITexture> ();
		bottleboard = GameObject.Find ("bottle-board").GetComponent<GUITexture> ();
		timeboard = GameObject.Find ("time-board").GetComponent<GUITexture> ();
		TopImage = GameObject.Find("TopImage").GetComponent<GUITexture>();
		
		scoretext = GameObject.Find ("ScoreText").GetComponent<GUIText> ();
		Totalscoretext = GameObject.Find ("TotalScoreText").GetComponent<GUIText> ();
		targettext = GameObject.Find ("TargetText").GetComponent<GUIText> ();
		timetext = GameObject.Find ("TimeText").GetComponent<GUIText> ();
		bullettext = GameObject.Find ("BulletText").GetComponent<GUIText> ();
		HUD = GameObject.Find ("HUD").gameObject;
		CurrentLevel = levelno;
		print ("presentlevel" + CurrentLevel);
		
		// Every child texture is first rescaled from its own authored inset size, and the named
		// HUD pieces below are then set to fixed reference sizes.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		for(int i=0;i<allTextures.Length;i++)
		{
			GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width,allTextures[i].pixelInset.height);	
		}

		GuiTextureSizer(shootbutton,190f,190f);
		GuiTextureSizer(scoreboard,196f,80f);
		GuiTextureSizer(bulletboard,196f,80f);
		GuiTextureSizer(bottleboard,196f,104f);
		GuiTextureSizer(timeboard,196f,80f);
		GuiTextureSizer(TopImage,1280f,176f);
		GuiTextureSizer(Touchpad,700f,800f);
		GuiTextureSizer(pausebtn,80f,80f);
		
		instance = this;
		bulletcount = bullets [LevelSelectionCs.selectedLevel - 1];
		print("total bullet to assign "+bulletcount);
		// Labels are sized to 2.8% of the screen width, truncated, so a screen 1280 pixels wide
		// gives a font size of 35.
		scoretext.GetComponent<GUIText> ().fontSize = (int)(Screen.width*0.028);
		scoretext.GetComponent<GUIText> ().text = "" + score.ToString ();
		Totalscoretext.GetComponent<GUIText> ().fontSize = (int)(Screen.width*0.028);
		Totalscoretext.GetComponent<GUIText> ().text = "" + TotalScore.ToString ();
		targettext.GetComponent<GUIText> ().fontSize = (int)(Screen.width*0.028);
		targettext.GetComponent<GUIText> ().text = "" + Tgcount.ToString ();
		bullettext.GetComponent<GUIText> ().fontSize = (int)(Screen.width*0.028);
		bullettext.GetComponent<GUIText> ().text = "" + btscount.ToString ();
		timetext.GetComponent<GUIText> ().fontSize = (int)(Screen.width*0.028);
		timetext.GetComponent<GUIText> ().text = "" + time.ToString ();
		timeToAssign = time;
		print("time to assign " + time);
	}
	/// <summary>
	/// Resumes play with the level's full clock and bullet count; the time label catches up on the
	/// next Update.
	/// </summary>
	public void ContinueOnVideoReward (){
			Time.timeScale = 1;
			time = timeToAssign;
			bulletcount = bullets [LevelSelectionCs.selectedLevel - 1];
			btscount = bullets [LevelSelectionCs.selectedLevel - 1];
		
			print("bullets assigned "+bulletcount);
			bullettext.GetComponent<GUIText> ().text = "" + btscount.ToString ();
	}
	public void ReduceBullets ()
	{
		print("reduced");

		// Only btscount is clamped at 0, so bulletcount can go negative.
		bulletcount--;
		btscount--;
		if(btscount<=0)
			{
				btscount=0;
			}
		bullettext.GetComponent<GUIText>().text = ""+btscount.ToString();		

		// The fail check waits half a second of scaled time, so it is held back while the game is
		// paused.
		Invoke("CheckforFail",0.5f);
     }
	public void IncreaseBullets ()
	{
		btscount = btscount + 2;
		bulletcount=bulletcount+2;
		bullettext.GetComponent<GUIText>().text = ""+btscount.ToString();		
		
	}
	public void RefillBullets ()
	{

		// Sets only the static count; btscount and the label keep their values.
		bulletcount = 6;
		
	}
	public void decreasetargetcount ()
	{
		Targetcount--;
		bullettext.GetComponent<GUIText>().text = ""+btscount.ToString();	
	
	}
	public void IncreaseScore ()
	{
		score = score + 10;
		scoretext.GetComponent<GUIText> ().text =  "" + score.ToString ();
		
	}
	public void IncreaseScorebybonus ()
	{
		score = score + 30;
		scoretext.GetComponent<GUIText> ().text =  "" + score.ToString ();
		
	}
	public void DecreaseScore ()
	{
		score--;
		scoretext.GetComponent<GUIText> ().text =  "" + score.ToString ();
		
	}
	public void DecreaseTgcount ()
	{
		Tgcount--;
		targettext.GetComponent<GUIText>().text = ""+Tgcount.ToString();
		
	}
	
	public void increaseTime ()
	{
		// time counts sixtieths of a second, so adding 500 gives about 8.3 s; the label shows
		// whole seconds, for example 1800 + 500 = 2300 shows 38.
		time = time + 500;
		timetext.GetComponent<GUIText>().text = ""+(time/60).ToString();

	}
	
	void MakeTimeZero ()
	{
		Time.timeScale = 0;
	}

    void GamePause()
    {
		HUD.gameObject.SetActive(false);
		SoundController.Static.PlayClickSound();
		pausePageCanvas.SetActive(true);
		Time.timeScale = 0;
    }
	void Update ()
	{

		// Escape pauses only while the game is running at timeScale 1 and the HUD is visible.
		if (Input.GetKeyUp (KeyCode.Escape) && Time.timeScale == 1 && HUD.gameObject.activeInHierarchy) {
			GamePause();
		}
		if(Input.GetMouseButtonDown(0))
		{
			// A click whose position lies inside the pause button's screen rectangle pauses the
			// game, but only while the button is active and enabled.
			if(pausebtn.GetScreenRect().Contains(Input.mousePosition) && pausebtn.isActiveAndEnabled)
				GamePause();
		}

		if (Time.timeScale == 1) {
			// time is kept in sixtieths of a second, counted from the frame's real length so the
			// clock keeps real time at any frame rate. It stops on 0 for the time-up; a run resumed
			// there moves past it, so the time-up shows once.
			elapsedTicks += Time.deltaTime * 60;
			if (time == 0)
				time--;
			while (elapsedTicks >= 1 && time != 0) {
				time--;
				elapsedTicks--;
			}

		}
		// Integer division gives whole seconds, truncated toward zero, so the -1 reached after a
		// time-up still shows 0.
		timetext.GetComponent<GUIText>().text = ""+(time/60).ToString();
		// While time stays on 0 the game is frozen and no ticks are taken, so this block runs
		// again every frame and keeps the time-up image and the video popup shown.
		if (time == 0) {
				FindObjectOfType<TargetPopUp>().VideoPopTitle.text = " Well Tried ";
				timeuppng.SetActive(true);
				Time.timeScale = 0;
				FindObjectOfType<TargetPopUp>().VideoPopUp.SetActive(true);// show video popup
	     }
		
		Check ();
		
	}
		
	void LevelCompleted ()
	{	
		print(levelno);

		// The theme marker moves forward only when the finished level equals it, so replaying an
		// earlier level leaves it unchanged.
		if (PlayerPrefs.GetInt ("UnlockTheme1") == LevelSelectionCs.selectedLevel) {
			PlayerPrefs.SetInt ("UnlockTheme1", LevelSelectionCs.selectedLevel + 1);
		}
		// unlockedLevels grows by one only when the finished level is at or past it: with 3
		// stored, finishing level 3 stores 4, while finishing level 2 changes nothing.
		if (LevelSelectionCs.selectedLevel >= PlayerPrefs.GetInt ("unlockedLevels")) {
			print (LevelSelectionCs.selectedLevel);
			PlayerPrefs.SetInt ("unlockedLevels", PlayerPrefs.GetInt ("unlockedLevels") + 1);
				print (PlayerPrefs.GetInt ("unlockedLevels"));
		}
		Application.LoadLevel ("LevelComplete");
	}
	void LevelFailed ()
	{
		Application.LoadLevel ("LevelFailedd");
		
	}
	void levelnum ()
	{
		// The scene name is built from levelno, so levelno 2 loads LevelSelection2.
		Application.LoadLevel ("LevelSelection"+levelno);
		
	}
	void lvlFailed ()
	{
		Application.LoadLevel ("LevelFailedd");
	}
	public void LevelFailedCall ()
	{
		// The failed scene loads after three seconds of scaled time, so a pause in between delays
		// it.
		Invoke ("lvlFailed", 3f);
	}

	void CheckforFail ()
	{
		// Fails only when no shown bullets remain and targets are still left; it then freezes the
		// game and shows the same video popup that a time-up shows.
		if (btscount == 0 && Tgcount > 0) {
			print("total bullets to assign from array "+bullets [LevelSelectionCs.selectedLevel - 1]);
				print("time to assign " + timeToAssign);
				print("show video popup");
				FindObjectOfType<TargetPopUp>().VideoPopTitle.text = "Well Tried";
				Outofammo.SetActive(true);
				Time.timeScale = 0;
				FindObjectOfType<TargetPopUp>().VideoPopUp.SetActive(true);// show video popup
			Debug.Log("fail");
			
		}
	}
	void Check ()
	{
		// Check runs from Update on every frame. Once the targets reach zero, the count is clamped
		// to 0 and LevelCompleted runs after half a second of scaled time.
		if(btscount==0 && Tgcount<=0)
		{
			Tgcount=0;
			Debug.Log("Completed");
			Invoke("LevelCompleted",0.5f);
		}
		if (Tgcount <= 0) 
		{
			
			Tgcount = 0;
			Debug.Log("Completed");
			Invoke ("LevelCompleted", 0.5f);
			
		}
	}

	public void Resume ()
	{
		SoundController.Static.PlayClickSound();
		Time.timeScale = 1;
		pausePageCanvas.SetActive(false);
		HUD.gameObject.SetActive(true);
	}
	void PopupPage ()
	{
	}
	void HomePage ()
	{
		Application.LoadLevel ("MainMenu");
	}
	public void ReStart ()
	{
		// timeScale is global and carries over to the loaded scene, so it is reset to 1 here
		// before loading.
		Time.timeScale = 1;
		Application.LoadLevel ("LoadingScene");
		Loading.LevelToLoad = Application.loadedLevelName;
	}
	public void MG ()
	{
		print("MG");
		// Opens a store search page through the platform's URL handler.
		Application.OpenURL ("market://search?q=pub:daldaLor Entertainment");
	}
}
