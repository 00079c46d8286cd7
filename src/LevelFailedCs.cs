/*
 * Runs the level-failed screen: it shows the stored run total, slides the three buttons up in turn
 * and, if the ad config object exists, shows an ad a second later; Escape returns to the menu.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds;

[RequireComponent(typeof(iTween))]
public class LevelFailedCs : MonoBehaviour {
		
		public TextMesh totalScoreTxt;
		public GameObject nextBtn;
		public GameObject homeBtn;
		public GameObject mgBtn;
	void SowAd(){
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,1);
	}

	void Start () {
		if (gameConfigs.mee) {
						Invoke ("SowAd", 1f);
		}
		UiTween();
		totalScoreTxt.text = PlayerPrefs.GetInt("totalScore").ToString();
	}

	private void UiTween (){
		// MoveFrom starts each button at local y -1 and eases it back to its placed position, with
		// delays of 0.1, 0.8 and 1.2 seconds.
		iTween.MoveFrom(nextBtn.gameObject,iTween.Hash("y",-1,"time",1,"delay",0.1,"easetype","easeOutExpo","islocal",true));
		iTween.MoveFrom(homeBtn.gameObject,iTween.Hash("y",-1,"time",1,"delay",0.8,"easetype","easeOutExpo","islocal",true));
		iTween.MoveFrom(mgBtn.gameObject,iTween.Hash("y",-1,"time",1,"delay",1.2,"easetype","easeOutExpo","islocal",true));
	}
	
	void OnClickFun (){
		if(gameObject.name == "lFNext")
		{
			Application.LoadLevel(LevelSelectionCs.selectedLevel);
		}
	}

	public void Update(){
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("Menu_San");
				}
		}
}
