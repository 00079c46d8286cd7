/*
 * Drives the main menu camera between pages and tracks which page is showing in the static
 * currentPage string. Animator triggers move the camera between menu, gun selection and level
 * selection, and Update reads the finished animator state to set currentPage. The store and
 * settings views instead disable the Animator and tween the camera with iTween, and a delayed
 * Invoke restores the Animator and page. Each Show method acts only from the page it expects, so
 * button and Escape handlers elsewhere can call them without checking first. Static flags carry
 * context across scene loads.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so a caller that reaches it before this object's Start sees the previous
	/// value.
	/// </summary>
	public static  Menu _instance;
	[HideInInspector]
	public Animator camAnimator;

	public GameObject  storeCamPos,settingCamePos,menuCamPos,gsCamPos;
	public GameObject  blackBg, buyPopUp;
	/// <summary>
	/// Page names compared as strings: "menu", "gunselection", "levelselection", "store" or
	/// "settings". It is static, so it survives scene reloads.
	/// </summary>
	public static  string  currentPage;
	/// <summary>
	/// fromLevelComplete is set before the Menu scene loads and is used once in Start.
	/// isFreeGiftInstantiate limits the gift to one spawn per run. fromGunSelection tells the
	/// store's back button which page to return to.
	/// </summary>
	public static  bool  fromLevelComplete, isFreeGiftInstantiate, fromGunSelection;
	public AudioSource  menuBg;
	public GameObject  freeGiftObj;

	private float playTime;

	void  Start (){

		if( !UnityEngine.Advertisements.Advertisement.isInitialized) {
			UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		}
		if(gameConfigs.mee){
			gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
			PlusButtonsAPIExample.mee.ShoweButtons();
		}

        // PlayerPrefs persists across launches, so sign-in is requested only while the key is
        // still missing, which is the first time.
        if (!PlayerPrefs.HasKey("GSAuth"))
		{
			PlayerPrefs.SetInt("GSAuth",1); 
			Prime31.PlayGameServices.authenticate ();
		}

		// The flag is static, so reloading the Menu scene does not spawn a second gift.
		if(!isFreeGiftInstantiate){
			isFreeGiftInstantiate = true;
			Instantiate(freeGiftObj);
		}
		
		buyPopUp.SetActive(false);
		blackBg.SetActive(false);
		_instance  = this;
		camAnimator  = Camera.main.GetComponent<Animator >();

		// Returning from a level result goes straight to gun selection. The flag is cleared so
		// that a later menu load starts normally.
		if(fromLevelComplete){
			camAnimator.SetTrigger("gunSelectionCam");
			currentPage = "gunselection";
			fromGunSelection = true;
			fromLevelComplete = false;
		}
	}

	public void  ShowGunSelection  (){
		if(currentPage == "menu"){
			camAnimator.SetTrigger("gunSelectionCam");
		}
	}
	
	public void  ShowMenu  (){
		if(currentPage == "gunselection"){
			camAnimator.SetTrigger("gunSelectionTomenu");
		}
	}
	
	public void  ShowLevelSelection  (){
		if(currentPage == "gunselection"){
			camAnimator.SetTrigger("gunSelToLs");
		}
	}
	
	public void  ShowGunSelectionFrmLs  (){
		if(currentPage == "levelselection"){
			camAnimator.SetTrigger("levelSelectionToGs");
		}
	}
	public void ShowStoreFromGs(){
		if(currentPage == "gunselection"){
			currentPage = "store";
			// The Animator is switched off so it does not keep overriding the camera transform
			// while iTween moves it. Both tweens take 3 seconds.
			camAnimator.enabled = false;
			iTween.MoveTo(Camera.main.gameObject,iTween.Hash("x",storeCamPos.transform.position.x, "y",storeCamPos.transform.position.y, "z",storeCamPos.transform.position.z,"time",3, "delay",0,"easetype","easeOutExpo","islocal",true));
			iTween.RotateTo(Camera.main.gameObject,iTween.Hash("x",storeCamPos.transform.eulerAngles.x, "y",storeCamPos.transform.eulerAngles.y, "z",storeCamPos.transform.eulerAngles.z,"time",3, "delay",0,"easetype","easeOutExpo"));
		}
	}
	void GsFromStore(){
		camAnimator.enabled = true;
		currentPage = "gunselection";
		fromGunSelection = true;
	}
	public void ShowGsFromStore() {	
		// The 3-second delay matches the tween time, so the Animator and page are restored only
		// once the camera arrives. currentPage stays "store" until then.
		Invoke("GsFromStore", 3.0f);
		iTween.MoveTo(Camera.main.gameObject,iTween.Hash("x",gsCamPos.transform.position.x, "y",gsCamPos.transform.position.y, "z",gsCamPos.transform.position.z,"time",3, "delay",0,"easetype","easeOutExpo","islocal",true));
		iTween.RotateTo(Camera.main.gameObject,iTween.Hash("x",gsCamPos.transform.eulerAngles.x, "y",gsCamPos.transform.eulerAngles.y, "z",gsCamPos.transform.eulerAngles.z,"time",3, "delay",0,"easetype","easeOutExpo"));
	}
	
	public void  ShowStore  (){
		if(currentPage == "menu"){
			currentPage = "store";
			camAnimator.enabled = false;
			iTween.MoveTo(Camera.main.gameObject,iTween.Hash("x",storeCamPos.transform.position.x, "y",storeCamPos.transform.position.y, "z",storeCamPos.transform.position.z,"time",3, "delay",0,"easetype","easeOutExpo","islocal",true));
			iTween.RotateTo(Camera.main.gameObject,iTween.Hash("x",storeCamPos.transform.eulerAngles.x, "y",storeCamPos.transform.eulerAngles.y, "z",storeCamPos.transform.eulerAngles.z,"time",3, "delay",0,"easetype","easeOutExpo"));
		}
	}
	void  MenuFromStore  (){
		camAnimator.enabled = true;
		currentPage = "menu";
		fromGunSelection = false;
	}
	
	public void ShowMenuFromStore() {	
		// Same timing as ShowGsFromStore, but the camera ends at the menu position and
		// fromGunSelection is cleared.
		Invoke("MenuFromStore", 3.0f);
		iTween.MoveTo(Camera.main.gameObject,iTween.Hash("x",menuCamPos.transform.position.x, "y",menuCamPos.transform.position.y, "z",menuCamPos.transform.position.z,"time",3, "delay",0,"easetype","easeOutExpo","islocal",true));
		iTween.RotateTo(Camera.main.gameObject,iTween.Hash("x",menuCamPos.transform.eulerAngles.x, "y",menuCamPos.transform.eulerAngles.y, "z",menuCamPos.transform.eulerAngles.z,"time",3, "delay",0,"easetype","easeOutExpo"));
	}
	public void MenuFromSettings(){
		camAnimator.enabled = false;
		currentPage = "menu";
		fromGunSelection = false;
	}
	public void  ShowSettings  (){
		print (currentPage);
		if(currentPage == "menu"){
			camAnimator.enabled = false;
			currentPage = "settings";
			// Settings uses a 1.5-second tween and schedules no delayed restore. MenuFromSettings
			// resets the page instead.
			iTween.MoveTo(Camera.main.gameObject,iTween.Hash("x",settingCamePos.transform.position.x, "y",settingCamePos.transform.position.y, "z",settingCamePos.transform.position.z,"time",1.5, "delay",0,"easetype","easeOutExpo","islocal",true));
			iTween.RotateTo(Camera.main.gameObject,iTween.Hash("x",settingCamePos.transform.eulerAngles.x, "y",settingCamePos.transform.eulerAngles.y, "z",settingCamePos.transform.eulerAngles.z,"time",1.5, "delay",0,"easetype","easeOutExpo"));
		}
	}

	void  Update (){
		AnimatorStateInfo  animatorStateData  =  camAnimator . GetCurrentAnimatorStateInfo  (0) ;
		playTime = animatorStateData.normalizedTime;
		// normalizedTime runs from 0 to 1 over one pass of a state, so the 0.95–1.0 window catches
		// the last frames of a finished camera move. For example, a state at 0.97 sets the page
		// and one at 0.5 does not; values past 1.0 are ignored.
		if(playTime >= 0.95f && playTime <= 1.0f){
			if(animatorStateData.IsName("defaultCam") || animatorStateData.IsName("gunSelectionToMenu")){
				currentPage = "menu";
				fromGunSelection = false;
			}
			if(animatorStateData.IsName("gunSelectionCam") || animatorStateData.IsName("LevelSelToGs")){
				currentPage = "gunselection";
				fromGunSelection = true;
			}
			if(animatorStateData.IsName("GunSelectionToLs")){
				currentPage = "levelselection";
				fromGunSelection = true;
			}
		}
		   
	}
}
