/*
 * Handles clicks on collider buttons. A click gives a short shrink-punch, and 0.1 seconds later
 * the code dispatches on the GameObject's name to purchases, Menu page changes, scene loads,
 * sharing, leaderboards or the buy pop-up.
 */
using UnityEngine;

public class OnMouseDownBtns : MonoBehaviour {
	private AudioClip  btnSound;

	void  Start (){

		btnSound  = Resources.Load("PLAY BUTTON") as AudioClip ;
	}
	
	void OnMouseDown()
	{
		// The punch is -15% of the current scale on X and Y over 0.5 seconds; for example, a scale
		// of 2 punches by -0.3.
		iTween.PunchScale(gameObject,iTween.Hash("x",gameObject.transform.localScale.x*-0.15f,"y",gameObject.transform.localScale.y*-0.15f,"time",0.5));
		 Invoke("OnClickFun",0.1f);
		
	}
	void OnClickFun(){
		//---inApp buy items
		if(name == "buy_btn1"){
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
			return;
		}
		if(name == "buy_btn2"){
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
			return;
		}
		if(name == "buy_btn3"){
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
			return;
		}
		if(name == "buy_btn4"){
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[3]);
			return;
		}
		if(name == "buy_btn5"){
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[4]);
			return;
		}
		if(name == "buy_btn6"){
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[5]);
			return;
		}
		if(name == "buy_btn7"){
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
			return;
		}
		if(name == "buy_btn8"){
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[7]);
			return;
		}
		if(name == "playBtn"){
			Menu._instance.ShowGunSelection();
			return;
		}
		if(name == "gunSelBack"){
			Menu._instance.ShowMenu();
			return;
		}
		if(name == "levelSelBack"){
			Menu._instance.ShowGunSelectionFrmLs();
			return;
		}
		if(name == "continueGsBtn"){
			return;
		}
		if(name == "storeBtn"){
			Menu._instance.ShowStore();
			return;
		}
		// fromGunSelection decides whether the store returns to gun selection or to the main menu.
		if(name == "storeBack"){
			if(Menu.fromGunSelection){
				Menu._instance.ShowGsFromStore();	
			}
			else{
				Menu._instance.ShowMenuFromStore();
			}
			return;
		}
		// Branches without a return fall through the remaining checks, but since the names differ,
		// at most one matches.
		if(name == "lcNext"){
			AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
			Application.LoadLevel("LevelSelection");
		}
		if(name == "homeBtnLc" || name == "homeBtnLf"){
			AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
			Application.LoadLevel("Menu_San");
		}
		if(name == "fbShare"){
			AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
			FBMainMenu.Instance.ShareLevelCompleteNormal();
		}
		if(name == "settingBtn"){
			Menu._instance.ShowSettings();
			return;
		}
		if(name == "lb_btn"){
			print("leaderboard");
			GSConfig.ShowLeaderBoard();
		}
		if(name == "ach_btn"){
			print("achievement");
			GSConfig.ShowAchievements();
		}
		if(name == "mgBtn"){
			print("for all more games");
			AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
			Application.OpenURL("market://search?q=pub:Sample Studio");
		}
		if(name == "noBtnBuy"){
			Menu._instance.buyPopUp.SetActive(false);
			Menu._instance.blackBg.SetActive(false);
		}
		// ShowStoreFromGs moves only when the current page is gun selection.
		if(name == "yesBtnBuy"){
			Menu._instance.buyPopUp.SetActive(false);
			Menu._instance.blackBg.SetActive(false);
			Menu._instance.ShowStoreFromGs();
		}
		if(name == "shareLC"){
			FBMainMenu.Instance.ShareNew();
		}
	}
}
