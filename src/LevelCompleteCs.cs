using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using Prime31;
//level completed scene

[RequireComponent(typeof(iTween))]
public class LevelCompleteCs : MonoBehaviour {

	//score of each level
	private int levelScore;
	public TextMesh scoreTxt;
	//finalscore
	public TextMesh totalScoreTxt;
	public TextMesh moneyTxt;
	public GameObject lcTitle;
	public GameObject nextBtn;
	public GameObject homeBtn;
	public GameObject shareBtn;
	public GameObject mgBtn;
	public static LevelCompleteCs _instance;
	public GameObject freeGiftPopup;
	public GameObject blackBg;
	//current selected level
	int currentLevel;
	int unlockedLevels;

	/// <summary>
	/// Shows the level-complete ad. It is invoked with a one-second delay from Start.
	/// </summary>
	void SowAd(){
		gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page,1);
		print ("adcompl");
	}

	void Awake(){
		unlockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
	}

	// Use this for initialization
	void Start () {
		Debug.Log ("ClickedLevel" + PlayerPrefs.GetInt ("Levelclick"));
				Debug.Log ("unlockedLevels" + PlayerPrefs.GetInt ("unlockedLevels"));
				// Only finishing the highest unlocked level unlocks the next one. Replaying an
				// earlier level leaves the count unchanged.
				if (PlayerPrefs.GetInt ("Levelclick") == PlayerPrefs.GetInt ("unlockedLevels")) {

						PlayerPrefs.SetInt ("unlockedLevels", PlayerPrefs.GetInt ("unlockedLevels") + 1);
				}

				print (PlayerPrefs.GetInt ("unlockedLevels"));
		// A Unity object tests false when it is null or destroyed, so no ad is scheduled without
		// the config object.
		if (gameConfigs.mee) {
						Invoke ("SowAd", 1f);
		}
		blackBg.SetActive (false);
		_instance = this;
		// This must be read before AssignCurrentScore, which switches on it.
		currentLevel = LevelSelectionCs.selectedLevel;

		UiTween();
		//assign score depending on the lvel completed
		AssignCurrentScore ();

		//add level score to total of the current run
		PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") + levelScore);
		//add level score to money total
		PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + levelScore);
		//get and assign the current score
		scoreTxt.text = levelScore.ToString ();
		//assign the total score of the current run
		totalScoreTxt.text = PlayerPrefs.GetInt ("totalScore").ToString ();
		
		//total money
		moneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString ();
		//save score to leaderboard

		GSConfig.CheckAchievments ();
		// Only this level's score is submitted, not the run total.
		PlayGameServices.submitScore (GSConfig.LeaderBoardID, levelScore,string.Empty);
	}

	//check current level and asing that levels score
	void AssignCurrentScore()
	{
		print ("selected level is " + currentLevel);
		// Levels are 1-based. Level 0, or any level above 20, falls to the default of 1000.
		switch (currentLevel) {

		case 1: 
			levelScore = 2000;
			break;
		case 2: 
			levelScore = 3500;
			break;
		case 3: 
			levelScore = 5000;
			break;
		case 4: 
			levelScore = 6500;
			break;
		case 5: 
			levelScore = 9000;
			break;
		case 6: 
			levelScore = 9000;
			break;
		case 7: 
			levelScore = 15000;
			break;
		case 8: 
			levelScore = 17000;
			break;
		case 9: 
			levelScore = 20000;
			break;
		case 10: 
			levelScore = 22000;
			break;
		case 11: 
			levelScore = 24000;
			break;
		case 12: 
			levelScore = 26000;
			break;
		case 13: 
			levelScore = 30000;
			break;
		case 14: 
			levelScore = 32000;
			break;
		case 15: 
			levelScore = 34000;
			break;
		case 16: 
			levelScore = 35000;
			break;
		case 17: 
			levelScore = 36000;
			break;
		case 18: 
			levelScore = 38000;
			break;
		case 19: 
			levelScore = 39000;
			break;
		case 20: 
			levelScore = 40000;
			break;

			// if the level is more than 20 then assing a fixed value
		default:
			levelScore = 1000;
			break;

		}
	}

	private void UiTween (){
		// MoveFrom starts each item at the given local y and eases it back to its placed position.
		// The growing delays make the buttons arrive one after another.
		iTween.MoveFrom(lcTitle.gameObject,iTween.Hash("y",7.7,"time",1,"delay",0.1,"easetype","easeOutExpo","islocal",true));
		iTween.MoveFrom(nextBtn.gameObject,iTween.Hash("y",-1,"time",1,"delay",0.1,"easetype","easeOutExpo","islocal",true));
		iTween.MoveFrom(homeBtn.gameObject,iTween.Hash("y",-1,"time",1,"delay",0.8,"easetype","easeOutExpo","islocal",true));
		iTween.MoveFrom(shareBtn.gameObject,iTween.Hash("y",-1,"time",1,"delay",1,"easetype","easeOutExpo","islocal",true));
		iTween.MoveFrom(mgBtn.gameObject,iTween.Hash("y",-1,"time",1,"delay",1.2,"easetype","easeOutExpo","islocal",true));
	}

	public void Update(){
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("Menu_San");
				}
	}
}
