// The host's part of each Unity scene, which the engine does not rebuild: the objects that the
// scripts find by name or hold in their public fields, the values set in the inspector, the prefabs
// they instantiate and the cameras. Nothing here is drawn.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The values that the scenes' inspectors hold, in one place.</summary>
public static class Inspector
{
	/// <summary>
	/// One cost per gun, and GunPicker sizes its guns array by this length, so this array,
	/// gunsCostsString and the guns all hold ten entries, matched by index.
	/// </summary>
	public static readonly int[] gunsCosts = { 0, 0, 1000, 2000, 4000, 8000, 15000, 25000, 40000, 60000 };
	public static readonly string[] gunsCostsString = { "FREE", "SHARE", "1000", "2000", "4000", "8000", "15000", "25000", "40000", "60000" };
	// bullets[], targets[] and the time (in sixtieths of a second) of levels 1 to 20.
	public static readonly int[] levelBullets = { 10, 10, 12, 12, 14, 14, 16, 16, 18, 18, 20, 20, 22, 22, 24, 24, 26, 26, 28, 30 };
	/// <summary>
	/// Level(level) reads these three arrays at index level - 1, so only levels 1 to 20 have an
	/// entry; level 1 gets 10 bullets, 3 targets and 3600 sixtieths (60 seconds).
	/// </summary>
	public static readonly int[] levelTargets = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22 };
	/// <summary>
	/// Level 20 gets 7200 sixtieths, which is 120 seconds.
	/// </summary>
	public static readonly int[] levelTimes = { 3600, 3600, 3600, 4200, 4200, 4200, 4800, 4800, 4800, 5400, 5400, 5400, 6000, 6000, 6000, 6600, 6600, 6600, 7200, 7200 };
	public const int spawnTime = 3;
	public const float bottleThrust = 1200, bottleRotationSpeed = 90;
	public const float freeGiftMinutes = 10, freeGiftSeconds = 0;
	/// <summary>
	/// This is the length of every camera Animator state, so Advance takes normalizedTime from 0 to
	/// 1 in one second of frames.
	/// </summary>
	public const float cameraMoveSeconds = 1;
	public const float walkerSpeed = 3;

	/// <summary>
	/// Entry i is the negative of icon i's x in LevelPicker (3 * i), so a strip placed at entry i
	/// brings icon i to x 0; for example i = 4 gives -12, and the strip at -12 puts level5's icon
	/// at 3 * 4 - 12 = 0.
	/// </summary>
	public static float[] LevelStripPositions ()
	{
		float[] positions = new float[20];
		for (int i = 0; i < positions.Length; i++)
			positions [i] = -3 * i;
		return positions;
	}
}

/// <summary>
/// Each method below builds one scene's objects, and Register hands these builders to Host by scene
/// name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set by the first Register call, so a later call adds no scene twice.
	/// </summary>
	static bool registered;

	/// <summary>The build order: Menu_San, Level1 … Level20 (build index = level), then the rest.</summary>
	public static void Register ()
	{
		if (registered)
			return;
		registered = true;
		Host.AddScene ("Menu_San", MenuSan);
		for (int i = 1; i <= 20; i++) {
			// A copy of the loop variable for each lambda: a for loop shares one i, so without the
			// copy every level builder would see the final i, 21.
			int level = i;
			Host.AddScene ("Level" + level, () => Level (level));
		}
		Host.AddScene ("Menu", Menu3D);
		Host.AddScene ("MainMenu", MainMenuScene);
		Host.AddScene ("GunSelection", GunSelectionScene);
		// Two scene names share one builder, so both scenes hold the same objects.
		Host.AddScene ("GunSelection_San", GunSelectionScene);
		Host.AddScene ("LevelSelection", LevelSelectionScene);
		Host.AddScene ("Store", StoreScene);
		Host.AddScene ("Store_San", StoreScene);
		// This scene holds only the Loading script, which loads Loading.LevelToLoad as it starts.
		Host.AddScene ("LoadingScene", () => Add<Loading> (Obj ("Loading")));
		Host.AddScene ("LevelComplete", LevelCompleteScene);
		// Scene names must equal, letter for letter, the strings the scripts load, such as
		// "LevelFailedd" in TargetPopUp.GiveUp.
		Host.AddScene ("LevelFailedd", LevelFailedScene);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent; with no
	/// parent the object sits at the root.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static T Add<T> (GameObject go) where T : Component, new()
	{
		return go.AddComponent<T> ();
	}

	/// <summary>
	/// Returns the object it deactivates, so it can wrap an Obj call inline.
	/// </summary>
	static GameObject Hidden (GameObject go)
	{
		go.SetActive (false);
		return go;
	}

	static AudioClip Clip (string name)
	{
		return (AudioClip)Resources.Load (name);
	}

	static Text UIText (string name, GameObject parent, string text = "")
	{
		// Program.TextOf reads this Text when the show command prints the scene.
		Text t = Add<Text> (Obj (name, parent));
		t.text = text;
		return t;
	}

	static TextMesh Mesh (string name, GameObject parent, string text = "")
	{
		TextMesh t = Add<TextMesh> (Obj (name, parent));
		t.text = text;
		return t;
	}

	/// <summary>A 3D object that taps and raycasts reach.</summary>
	static GameObject Solid (string name, GameObject parent = null)
	{
		GameObject go = Obj (name, parent);
		// The Collider is a box as large as the object's scale, centred on its position.
		Add<Collider> (go);
		return go;
	}

	/// <summary>A 3D button whose action OnMouseDownBtns picks by the object's name.</summary>
	static GameObject Button3D (string name, GameObject parent = null)
	{
		GameObject go = Solid (name, parent);
		Add<OnMouseDownBtns> (go);
		return go;
	}

	/// <summary>A GUITexture at a viewport position with its authored size.</summary>
	static GUITexture Tex (string name, GameObject parent, float x, float y, float width = 100, float height = 100)
	{
		// GetScreenRect adds position times screen size to this inset; on a 1280 by 800 screen,
		// play at 0.02, 0.02 with 128 by 128 covers 25.6, 16 to 153.6, 144.
		GUITexture t = Add<GUITexture> (Obj (name, parent, x, y));
		t.pixelInset = new Rect (0, 0, width, height);
		return t;
	}

	static GUIText Label (string name, GameObject parent, float x, float y)
	{
		return Add<GUIText> (Obj (name, parent, x, y));
	}

	static Camera MainCamera ()
	{
		GameObject go = Obj ("Main Camera", null, 0, 1, -10);
		// Camera.main returns the first active object with this tag that has a Camera.
		go.tag = "MainCamera";
		return Add<Camera> (go);
	}

	static void Ads (bool exitPage)
	{
		GameObject ads = Obj ("Ads");
		Add<gameConfigs> (ads);
		Add<PlusButtonsAPIExample> (ads);
		// Only Menu3D passes true.
		if (exitPage)
			Add<ExitPageImage> (ads);
	}

	static void Sounds ()
	{
		// SoundController sets its Static in Awake, and the level scenes and the main menu play
		// this clip through it.
		Add<SoundController> (Obj ("SoundController")).clickSound = Clip ("click");
	}

	static void MenuSan ()
	{
		MainCamera ();
		GameObject canvas = Obj ("Canvas");
		Menu_New menu = Add<Menu_New> (Obj ("Menu_New"));
		menu.btnSound = Clip ("PLAY BUTTON");
		menu.MenuPanel = Obj ("MenuPanel", canvas);
		// Only MenuPanel and SoundOffButton start active; the other panels and SoundOnButton wait
		// hidden.
		menu.SettingsPanel = Hidden (Obj ("SettingsPanel", canvas));
		menu.QuitPanel = Hidden (Obj ("QuitPanel", canvas));
		menu.Playbutton = Obj ("PlayButton", menu.MenuPanel);
		menu.SettingsButton = Obj ("SettingsButton", menu.MenuPanel);
		menu.LBButton = Obj ("LBButton", menu.MenuPanel);
		menu.Soundoff = Obj ("SoundOffButton", menu.SettingsPanel);
		menu.Soundon = Hidden (Obj ("SoundOnButton", menu.SettingsPanel));
		Ads (false);
	}

	static void Menu3D ()
	{
		Camera camera = MainCamera ();
		// The first state, defaultCam, is the starting one. Trigger keys differ from state names
		// (gunSelectionTomenu leads to gunSelectionToMenu), and SetTrigger ignores any name
		// missing from the table, so scripts must pass these keys exactly.
		Add<Animator> (camera.gameObject).SetController (
			new string[] { "defaultCam", "gunSelectionCam", "gunSelectionToMenu", "GunSelectionToLs", "LevelSelToGs" },
			new Dictionary<string, string> {
				{ "gunSelectionCam", "gunSelectionCam" }, { "gunSelectionTomenu", "gunSelectionToMenu" },
				{ "gunSelToLs", "GunSelectionToLs" }, { "levelSelectionToGs", "LevelSelToGs" }
			}, Inspector.cameraMoveSeconds);
		Menu menu = Add<Menu> (Obj ("Menu"));
		// This is the camera's own start at 0, 1, -10; the gun screen waits 20 units right, and
		// the store 20 units left, turned 270 degrees.
		menu.menuCamPos = Obj ("menuCamPos", null, 0, 1, -10);
		menu.gsCamPos = Obj ("gsCamPos", null, 20, 1, -10);
		menu.storeCamPos = Obj ("storeCamPos", null, -20, 1, -10);
		menu.storeCamPos.transform.eulerAngles = new Vector3 (0, 270, 0);
		// The settings view sits 9 units above the menu view and is tilted 30 degrees down.
		menu.settingCamePos = Obj ("settingCamePos", null, 0, 10, -10);
		menu.settingCamePos.transform.eulerAngles = new Vector3 (30, 0, 0);
		menu.blackBg = Obj ("blackBg");
		menu.buyPopUp = Obj ("buyPopUp");
		GameObject music = Obj ("menuBg");
		menu.menuBg = Add<AudioSource> (music);
		Add<CheckBgSound> (music);
		GameObject gift = Obj ("FreeGift");
		FreeGiftTimer timer = Add<FreeGiftTimer> (gift);
		timer.TimerGui = UIText ("freeGiftTimer", gift);
		// The free gift timer starts from 10 minutes and 0 seconds.
		timer.Minutes = Inspector.freeGiftMinutes;
		timer.Seconds = Inspector.freeGiftSeconds;
		// Menu keeps the result of MakePrefab as freeGiftObj.
		menu.freeGiftObj = Host.MakePrefab (gift);

		Add<NavigationBack> (Obj ("NavigationBack"));
		QuitPageCs quit = Add<QuitPageCs> (Obj ("QuitPageCs"));
		quit.quitPage = Obj ("quitPage");
		// These quit buttons are only Solid, without OnMouseDownBtns.
		foreach (string name in new string[] { "yesBtnQuit", "noBtnQuit", "ExitAd" })
			Solid (name, quit.quitPage);

		GameObject settingsPage = Obj ("SettingsPage");
		Settings settings = Add<Settings> (settingsPage);
		settings.soundBtn = Solid ("soundBtn", settingsPage);
		settings.musicBtn = Solid ("MusicBtn", settingsPage);
		settings.sndOnTxt = Mesh ("sndOnTxt", settingsPage, "ON");
		settings.sndOffTxt = Mesh ("sndOffTxt", settingsPage, "OFF");
		settings.musicOnTxt = Mesh ("musicOnTxt", settingsPage, "ON");
		settings.musicOffTxt = Mesh ("musicOffTxt", settingsPage, "OFF");

		GunPicker (true);
		LevelPicker ();
		StorePage ();
		Add<InAppPurchaseManager> (Obj ("InAppPurchaseManager"));
		foreach (string name in new string[] { "playBtn", "gunSelBack", "levelSelBack", "storeBtn", "storeBack", "settingBtn", "lb_btn", "ach_btn", "mgBtn", "noBtnBuy", "yesBtnBuy" })
			Button3D (name);
		// One buy button for each of the eight BuyPrices texts built in StorePage.
		for (int i = 1; i <= 8; i++)
			Button3D ("buy_btn" + i);
		Ads (true);
	}

	/// <summary>
	/// The GUITexture menu. Each button has a slot of its own in a 4 x 5 grid of the viewport, so one tap
	/// hits one button; the settings (OPtions) and HELP panels wait one unit up, off screen.
	/// </summary>
	static void MainMenuScene ()
	{
		MainCamera ();
		GameObject root = Obj ("MainMenu");
		MainMenu menu = Add<MainMenu> (root);
		menu.hud = Obj ("hud", root);
		// OPtions and HELP sit one viewport unit up, so their textures appear one screen higher;
		// Back, at local 0.77, 0.22, lies at 0.77, 1.22 until its panel moves down.
		menu.OPtions = Obj ("OPtions", root, 0, 1);
		menu.HELP = Obj ("HELP", root, 0, 1);
		menu.quitpage = Obj ("quitpage", root);
		menu.BG = Tex ("BG", menu.hud, 0, 0, 1280, 800);
		menu.tittle = Tex ("tittle", menu.hud, 0.2f, 0.8f, 700, 412);
		menu.play = Tex ("play", menu.hud, 0.02f, 0.02f, 128, 128);
		menu.store = Tex ("store", menu.hud, 0.27f, 0.02f, 120, 76);
		menu.achievements = Tex ("achievements", menu.hud, 0.52f, 0.02f, 120, 76);
		menu.leaderboard = Tex ("leaderboard", menu.hud, 0.77f, 0.02f, 120, 76);
		menu.Settingsbtn = Tex ("Settingsbtn", menu.hud, 0.02f, 0.22f, 276, 112);
		menu.MoreGames = Tex ("MoreGames", menu.hud, 0.27f, 0.22f, 276, 112);
		menu.removeads = Tex ("removeads", menu.hud, 0.52f, 0.22f, 160, 144);
		menu.Settingsbg = Tex ("Settingsbg", menu.OPtions, 0.1f, 0.1f, 918, 637);
		menu.Back = Tex ("Back", menu.OPtions, 0.77f, 0.22f, 120, 76);
		menu.helpbtn = Tex ("helpbtn", menu.OPtions, 0.02f, 0.42f, 276, 112);
		menu.MoreGames1 = Tex ("MoreGames1", menu.OPtions, 0.27f, 0.42f, 276, 112);
		menu.helpbg = Tex ("helpbg", menu.HELP, 0.2f, 0.1f, 696, 672);
		menu.helpcloseback = Tex ("helpcloseback", menu.HELP, 0.52f, 0.42f, 92, 88);
		menu.Loading = Tex ("Loading", root, 0, 0, 1280, 800);
		// Covers the whole 1280 by 800 screen, but starts disabled.
		menu.Loading.enabled = false;
		Add<InAppPurchaseManager> (Obj ("InAppPurchaseManager"));
		Sounds ();
	}

	/// <summary>The gun picker: taps on colliders in the 3D menu, UI buttons in its own scene.</summary>
	static void GunPicker (bool colliders)
	{
		GameObject root = Obj ("GunSelection");
		GunSelectionCs picker = Add<GunSelectionCs> (root);
		picker.btnSound = Clip ("PLAY BUTTON");
		// Gun objects are named Gun1 to Gun10 for indexes 0 to 9.
		picker.guns = new GameObject[Inspector.gunsCosts.Length];
		for (int i = 0; i < picker.guns.Length; i++)
			picker.guns [i] = Obj ("Gun" + (i + 1), root);
		picker.gunsCosts = Inspector.gunsCosts;
		picker.gunsCostsString = Inspector.gunsCostsString;
		// With colliders false these are plain objects, which taps on colliders do not reach.
		picker.nextBtn = colliders ? Solid ("nextBtnGun", root) : Obj ("nextBtnGun", root);
		picker.preBtn = colliders ? Solid ("prevBtnGun", root) : Obj ("prevBtnGun", root);
		picker.continueBtn = colliders ? Button3D ("continueGsBtn", root) : Obj ("continueGsBtn", root);
		picker.gunCost = UIText ("gunCost", root);
		picker.continueTxt = UIText ("continueTxt", root);
		picker.totalMoneyTxt = UIText ("gunMoneyTxt", root);
		picker.costBtn = Obj ("costBtn", root);
		picker.sharebtn = Obj ("shareBtn", root);
		picker.watchBtn1 = Obj ("watchBtn1", root);
		picker.watchBtn2 = Obj ("watchBtn2", root);
		picker.watchBtn3 = Obj ("watchBtn3", root);
	}

	static void LevelPicker ()
	{
		GameObject root = Obj ("LevelSelection");
		LevelSelectionCs picker = Add<LevelSelectionCs> (root);
		picker.levelsObj = Obj ("levels", root);
		picker.continueBtn = Solid ("continueBtn", root);
		// These two buttons are not kept in any field, so only their names tie them to a script.
		Solid ("nextBtn", root);
		Solid ("prevBtn", root);
		picker.levelsObjPositions = Inspector.LevelStripPositions ();
		picker.allLevelIcons = new GameObject[20];
		picker.allLevelLockIcons = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			picker.allLevelIcons [i] = Obj ("level" + (i + 1), picker.levelsObj, 3 * i, 0);
			// Each lock is a child of its icon, so it moves with the icon and the strip.
			picker.allLevelLockIcons [i] = Obj ("lock" + (i + 1), picker.allLevelIcons [i]);
		}
		picker.totalMoneyTxt = Mesh ("levelMoneyTxt", root);
	}

	static void StorePage ()
	{
		GameObject root = Obj ("Store");
		Store store = Add<Store> (root);
		store.btnSound = Clip ("PLAY BUTTON");
		store.totalMoneyTxt = UIText ("storeMoneyTxt", root);
		store.BuyPrices = new Text[8];
		for (int i = 0; i < 8; i++)
			store.BuyPrices [i] = UIText ("price" + (i + 1), root);
	}

	static void GunSelectionScene ()
	{
		MainCamera ();
		GunPicker (false);
		// FBMainMenu reports a share to GunSelectionCs._instance, which this scene's picker
		// provides.
		Add<FBMainMenu> (Obj ("FBMainMenu"));
	}

	static void LevelSelectionScene ()
	{
		MainCamera ();
		LevelPicker ();
	}

	static void StoreScene ()
	{
		MainCamera ();
		StorePage ();
		Add<InAppPurchaseManager> (Obj ("InAppPurchaseManager"));
	}

	/// <summary>
	/// A level: GameManager with its HUD (found by name), the pause page, the video popup, the bottle
	/// spawner with its prefabs, the ground, the music, the camera and the scenery.
	/// </summary>
	static void Level (int level)
	{
		// level must be 1 to 20, since it indexes the Inspector arrays at level - 1.
		Add<CameraFit> (MainCamera ().gameObject);
		GameObject root = Obj ("GameManager");
		GameManager manager = Add<GameManager> (root);
		manager.levelno = level;
		manager.Tgcount = Inspector.levelTargets [level - 1];
		manager.btscount = Inspector.levelBullets [level - 1];
		manager.time = Inspector.levelTimes [level - 1];
		// Besides this level's values, GameManager gets the whole bullets and targets arrays.
		manager.bullets = Inspector.levelBullets;
		manager.targets = Inspector.levelTargets;
		// The HUD object names below must stay as they are, since they are found by name.
		GameObject hud = Obj ("HUD", root);
		Tex ("transp", root, 0, 0);
		Tex ("TopImage", hud, 0, 0.8f);
		Tex ("Pausebutton", hud, 0.9f, 0.85f);
		Tex ("touchpad", hud, 0.3f, 0.02f);
		Tex ("shoot-button", hud, 0.8f, 0.05f);
		Tex ("score-board", hud, 0.02f, 0.85f);
		Tex ("bullet-board", hud, 0.2f, 0.85f);
		Tex ("bottle-board", hud, 0.4f, 0.85f);
		Tex ("time-board", hud, 0.6f, 0.85f);
		Label ("ScoreText", hud, 0.02f, 0.9f);
		Label ("TotalScoreText", hud, 0.02f, 0.95f);
		Label ("BulletText", hud, 0.2f, 0.9f);
		Label ("TargetText", hud, 0.4f, 0.9f);
		Label ("TimeText", hud, 0.6f, 0.9f);
		// Both start hidden; TargetPopUp hides them again after a finished video.
		manager.timeuppng = Hidden (Obj ("timeuppng", root));
		manager.Outofammo = Hidden (Obj ("Outofammo", root));
		manager.popupGroup = Obj ("ObjectivePopup", root);
		manager.pausePageCanvas = Obj ("PausePage", root);
		Add<PauseGame> (manager.pausePageCanvas);
		TargetPopUp popup = Add<TargetPopUp> (Obj ("TargetPopUp"));
		popup.VideoPopUp = Hidden (Obj ("VideoPopUp", popup.gameObject));
		popup.VideoPopTitle = UIText ("VideoPopTitle", popup.VideoPopUp);
		Sounds ();

		// One blast prefab is shared by both bottle prefabs.
		GameObject blast = Host.MakePrefab (Obj ("Blast"));
		BottleSpawner spawner = Add<BottleSpawner> (Obj ("BottleSpawner", null, 0, 0, 10));
		spawner.spawnTime = Inspector.spawnTime;
		// Index 0 is the plain bottle and index 1 the flying one.
		spawner.bottles = new GameObject[] { Bottle ("Bottle", false, blast), Bottle ("FlyBottle", true, blast) };
		GameObject ground = Solid ("Ground");
		ground.tag = "Ground";
		ground.transform.position = new Vector3 (0, -5, 10);
		// The collider box grows with the scale, to half sizes 200, 0.5 and 200 around 0, -5, 10,
		// so its top is at y -4.5.
		ground.transform.localScale = new Vector3 (400, 1, 400);
		GameObject music = Obj ("Music");
		Add<AudioSource> (music);
		Add<CheckBgSound> (music);

		// The walker starts at x -10, between WalkBack at -20 and WalkTo at 20, all at z 30.
		GameObject walker = Obj ("Walker", null, -10, 0, 30);
		MoveChar walk = Add<MoveChar> (walker);
		walk.MoveToPos = Obj ("WalkTo", null, 20, 0, 30);
		walk.MoveToBackPos = Obj ("WalkBack", null, -20, 0, 30);
		walk.SpeedToMove = Inspector.walkerSpeed;
		Add<ObjectRotateTo> (Obj ("Windmill", null, 15, 5, 40)).zSpeed = 45;
		Add<ZAxisRotator> (Obj ("Fan", null, -15, 5, 40)).totationValue = 2;
		Add<rotzzz> (Obj ("Signboard", null, 5, 2, 35)).SpinSpeed = 1;
		Add<wheelrotatez> (Obj ("CartWheel", null, -5, 0, 30));
	}

	static GameObject Bottle (string name, bool fly, GameObject blast)
	{
		GameObject bottle = Obj (name);
		// The Rigidbody makes the bottle fall under gravity and take the thrust it is given
		// through AddForce at each physics step.
		Add<Rigidbody> (bottle);
		BottleThrow thrower = Add<BottleThrow> (bottle);
		thrower.thrust = Inspector.bottleThrust;
		thrower.rotationSpeed = Inspector.bottleRotationSpeed;
		BottleCollisionCheck check = Add<BottleCollisionCheck> (bottle);
		check.blastParticle = blast;
		check.isFlyBottle = fly;
		// Each bottle is built in the scene first, then passed to MakePrefab, whose result the
		// spawner keeps.
		return Host.MakePrefab (bottle);
	}

	static void LevelCompleteScene ()
	{
		MainCamera ();
		GameObject root = Obj ("LevelComplete");
		LevelCompleteCs complete = Add<LevelCompleteCs> (root);
		complete.scoreTxt = Mesh ("scoreTxt", root);
		complete.totalScoreTxt = Mesh ("totalScoreTxt", root);
		complete.moneyTxt = Mesh ("moneyTxt", root);
		complete.lcTitle = Obj ("lcTitle", root, 0, 3);
		complete.nextBtn = Button3D ("lcNext", root);
		complete.homeBtn = Button3D ("homeBtnLc", root);
		complete.shareBtn = Button3D ("fbShare", root);
		complete.mgBtn = Button3D ("mgBtn", root);
		Button3D ("shareLC", root);
		complete.blackBg = Obj ("blackBg", root);
		// The gift popup waits hidden, 1.5 units above the root.
		GameObject popup = Hidden (Obj ("freeGiftPopup", root, 0, 1.5f));
		Add<GiftPage> (popup).giftText = Mesh ("giftText", popup);
		Solid ("claimBtn", popup);
		complete.freeGiftPopup = popup;
		Add<FBMainMenu> (Obj ("FBMainMenu"));
		Add<NavigationBack> (Obj ("NavigationBack"));
	}

	static void LevelFailedScene ()
	{
		MainCamera ();
		GameObject root = Obj ("LevelFailed");
		LevelFailedCs failed = Add<LevelFailedCs> (root);
		failed.totalScoreTxt = Mesh ("totalScoreTxt", root);
		// The restart button is a Solid with lfrestart rather than a Button3D, yet LevelFailedCs
		// holds it in nextBtn.
		failed.nextBtn = Solid ("restartBtn", root);
		Add<lfrestart> (failed.nextBtn);
		failed.homeBtn = Button3D ("homeBtnLf", root);
		failed.mgBtn = Button3D ("mgBtn", root);
		Add<NavigationBack> (Obj ("NavigationBack"));
	}
}
