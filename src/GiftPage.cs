/*
 * Slides a gift popup into view when it starts. When a left click's ray hits the collider named
 * claimBtn, it pays a pending free gift: it adds five times a random whole number from 50 to 99 to
 * totalmoney, closes the popup, and clears FreeGiftTimer.FreeGiftWon.
 */
using UnityEngine;

public class GiftPage : MonoBehaviour {	

	public static bool GiftPageIsShowing;
	public TextMesh giftText;
	
	int randomCoins;
	void Start () {
		OpenPopUp ();
	}		
	public void GiveRandomGift ()
	{
		// The integer range excludes 100, so the award is 250 to 495 coins in steps of 5.
		randomCoins = Random.Range (50, 100);
		PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 5 * randomCoins);
		giftText.text = "Congratulations! \n You Earned \n"+5*randomCoins+" Free Coins \n (keep playing to earn free coins \n every 10 minutes)";
	}

	public void ClaimReward ()
	{
		// The popup stays clickable while it closes; a gift already claimed pays nothing.
		if (!FreeGiftTimer.FreeGiftWon)
			return;
		GiveRandomGift();
		ClosePopUp();
		// The money label on the level-complete screen is refreshed from the saved total once the
		// gift has been added.
		LevelCompleteCs._instance.moneyTxt.text = PlayerPrefs.GetInt ("totalmoney")+"";
		FreeGiftTimer.FreeGiftWon = false;	
	}
	
	public void OpenPopUp()
	{

		LevelCompleteCs._instance.blackBg.SetActive (true);
		iTween.MoveTo (this.gameObject, iTween.Hash ("y", 0, "time", 0.8f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo, "islocal", true));
	}

	public void ClosePopUp()
	{
		LevelCompleteCs._instance.blackBg.SetActive (false);
		iTween.MoveTo (this.gameObject, iTween.Hash ("y",1.5, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo, "islocal", true));
	}

	void Update(){
		Ray MyRay=Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit MyRayHit;
		// Only hits within 100 units count, and the ray is cast every frame even without a click.
		if(Physics.Raycast(MyRay,out MyRayHit,100.0f))
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(MyRayHit.collider.name== "claimBtn")
				{			
					ClaimReward();
				}	
			}
		}
	}
}
