using UnityEngine;
using UnityEngine.UI;
using Prime31;

/// <summary>
/// Gun picker screen. It keeps the shown gun, its price text and the action buttons in step with
/// the unlock flags and money stored in PlayerPrefs.
/// </summary>
[RequireComponent (typeof(iTween))]

public class GunSelectionCs : MonoBehaviour {
	
	//array of guns
	public GameObject[] guns;
	public AudioClip btnSound;
	public int[] gunsCosts;
	public string[] gunsCostsString;
	public GameObject nextBtn;
	public GameObject preBtn;
	public static int selectedGun;
	public Text gunCost;
	public Text continueTxt;
	public Text totalMoneyTxt;
	public GameObject costBtn;
	public GameObject sharebtn;
	public GameObject continueBtn;
	public GameObject watchBtn1;
	public GameObject watchBtn2;
	public GameObject watchBtn3;
	//private
	int indx;

	public static GunSelectionCs _instance;

	void Start () {
		_instance = this;
		// Money is shared with the store and the level screens through the "totalmoney" key.
		totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString();
		//unlocek first gun by default
		PlayerPrefs.SetString ("gununlocked0","true");
		//if the current gun number is 0 then set it = 1 
		if (PlayerPrefs.GetInt("SelectedGunNumberNew") !=0) {} else {
			// PlayerPrefs.GetInt returns 0 for a missing key, so 0 means no gun was ever chosen.
			// The stored number is 1-based.
			PlayerPrefs.SetInt("SelectedGunNumberNew",1);	}

		// indx is 0-based, so a stored 3 selects guns[2].
		indx = PlayerPrefs.GetInt("SelectedGunNumberNew")-1;

		// indx indexes guns, gunsCosts and gunsCostsString alike, so all three arrays must be at
		// least guns.Length long.
		CheckGunsVisibleIndx();
		CheckNextPreBtns();
		SelectCurrentGun();
	
		CheckGunIndx();
	}


	void LockGuns(){
		PlayerPrefs.SetString ("gununlocked1","false");
		PlayerPrefs.SetString ("gununlocked2","false");
		PlayerPrefs.SetString ("gununlocked3","false");
		PlayerPrefs.SetString ("gununlocked4","false");
		PlayerPrefs.SetString ("gununlocked5","false");
		PlayerPrefs.SetString ("gununlocked6","false");
		PlayerPrefs.SetString ("gununlocked7","false");
		PlayerPrefs.SetString ("gununlocked8","false");
		PlayerPrefs.SetString ("gununlocked9","false");
	}

	void UnLockAllGuns(){
		PlayerPrefs.SetString ("gununlocked1","true");
		PlayerPrefs.SetString ("gununlocked2","true");
		PlayerPrefs.SetString ("gununlocked3","true");
		PlayerPrefs.SetString ("gununlocked4","true");
		PlayerPrefs.SetString ("gununlocked5","true");
		PlayerPrefs.SetString ("gununlocked6","true");
		PlayerPrefs.SetString ("gununlocked7","true");
		PlayerPrefs.SetString ("gununlocked8","true");
		PlayerPrefs.SetString ("gununlocked9","true");
	}

	void CheckGunsVisibleIndx (){
		//loop throug all of them make them invisible
		for (int j = 0; j < guns.Length; j++) {
			guns[j].SetActive(false);	
		}

		// Exactly one gun is active after this call. indx must be within 0..guns.Length-1.
		guns[indx].SetActive(true);

	}


	void CheckNextPreBtns ()
	{
		// Arrows hide at the ends. For example, with 10 guns, indx 0 hides prev and indx 9 hides
		// next.
		if (indx <= 0) {
						preBtn.gameObject.SetActive (false);
					nextBtn.gameObject.SetActive(true);
				}
				else if (indx >= guns.Length - 1)
				{
					preBtn.gameObject.SetActive(true);
					nextBtn.gameObject.SetActive(false);
				}
				else
				{
					preBtn.gameObject.SetActive(true);
					nextBtn.gameObject.SetActive(true);
				}
			}


	public void  CheckGunIndx()
	{
		// This price text is overwritten below when the gun is already unlocked.
		gunCost.text = gunsCostsString [indx].ToString ();
		print ("indx in gun "+indx);
		// Unlock flags are stored as the strings "true" and "false". Any other value, including a
		// missing key, counts as locked.
		if (PlayerPrefs.GetString ("gununlocked"+indx)=="true") {
						continueTxt.text = "CONTINUE";
			if (indx > 0)
			{gunCost.text = "PURCHASED";}
			else
			{gunCost.text = "FREE";}
			print ("this one is purchased");
				}
		else
		{
			print ("in buy");
			continueTxt.text = "BUY";
		}

		// Gun 1 is never bought. While locked it offers only the share button, with the cost and
		// continue buttons hidden.
		if(indx ==1 && PlayerPrefs.GetString ("gununlocked1")!="true"){
			sharebtn.SetActive(true);
			costBtn.SetActive(false);
			continueBtn.SetActive(false);
		}else if(indx ==1 && PlayerPrefs.GetString ("gununlocked1")=="true"){
			sharebtn.SetActive(false);
			costBtn.SetActive(false);
			continueBtn.SetActive(true);
		}else{
			sharebtn.SetActive(false);
			costBtn.SetActive(true);
			continueBtn.SetActive(true);
		}
		//watch btns
		if(indx ==2 && PlayerPrefs.GetString ("gununlocked2")!="true"){
			watchBtn1.SetActive(true);
			watchBtn2.SetActive(false);
			watchBtn3.SetActive(false);
		}else if(indx ==3 && PlayerPrefs.GetString ("gununlocked3")!="true")
		{
			watchBtn1.SetActive(false);
			watchBtn2.SetActive(true);
			watchBtn3.SetActive(false);
		}else if(indx ==4 && PlayerPrefs.GetString ("gununlocked4")!="true")
		{
			watchBtn1.SetActive(false);
			watchBtn2.SetActive(false);
			watchBtn3.SetActive(true);
		}
		else
		{
			watchBtn1.SetActive(false);
			watchBtn2.SetActive(false);
			watchBtn3.SetActive(false);
		}
	}

	/// <summary>
	/// This is the only place gun 1 is unlocked. It sets the buttons directly instead of calling
	/// CheckGunIndx.
	/// </summary>
	public void AfterSharedSuccessfully()
	{
		PlayerPrefs.SetString ("gununlocked1","true");
		continueBtn.SetActive (true);
		sharebtn.SetActive(false);
		continueTxt.text = "CONTINUE";
	}

	//current selected gun number
	void SelectCurrentGun ()
	{
		// The selection is saved on every browse step, so reopening the screen shows the last gun
		// viewed, even one that is still locked.
		PlayerPrefs.SetInt("SelectedGunNumberNew",indx+1);
		print("++current gun "+PlayerPrefs.GetInt("SelectedGunNumberNew"));
		print("++ indx "+indx);
	}

	public void Next(){
		print ("next");
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);

		//if current indx is less than that of guns
		if( indx < guns.Length)
		{
			indx++;
		}//if current indx is bigger than guns lenght then select the indx first pic
		// Wraps forward. With 10 guns, indx 9 becomes 10 and then 0.
		if(indx >= guns.Length)
		{
			indx = 0;
		}

		//desable all gun objects and then enable the selected one only
		CheckGunsVisibleIndx();
		CheckNextPreBtns();
		SelectCurrentGun();
		
		//set selected gun text
		CheckGunIndx();

		print("indx on next "+indx);
	}

	public void Prev(){
		print ("prev");
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);

		// Wraps backward. indx 0 becomes guns.Length and is then decremented to the last gun.
		if( indx <= 0)
		{
			indx = guns.Length;
		}
		
		if( indx > 0)
			{
				indx--;
			}
		CheckNextPreBtns();
		CheckGunsVisibleIndx();
		SelectCurrentGun();
		
		//set selected gun text
		CheckGunIndx();

		print("indx on prev");
	}
	
	public void Back(){
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);

		Application.LoadLevel ("Menu_San");
	}

	void Update () {
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("Menu_San");
				}
		//mouse click for buttons
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;	
		// Only colliders within 100 units are hit, and only on the frame the button goes down.
		if(Physics.Raycast(ray,out hit,100) && Input.GetMouseButtonDown(0))
		{
						if(hit.collider.name == "nextBtnGun")
				{
						//if current indx is less than that of guns
						if( indx < guns.Length)
						{
							indx++;
						}//if current indx is bigger than guns lenght then select the indx first pic
						if(indx >= guns.Length)
						{
							indx = 0;
						}

						//desable all gun objects and then enable the selected one only
						CheckGunsVisibleIndx();
						CheckNextPreBtns();
						SelectCurrentGun();
						
						//set selected gun text
						CheckGunIndx();
				}	
				if(hit.collider.name == "prevBtnGun")
				{
						if( indx <= 0)
						{
							indx = guns.Length;
						}
						
						if( indx > 0)
							{
								indx--;
							}

						CheckGunsVisibleIndx();
						CheckNextPreBtns();
						
						SelectCurrentGun();

						CheckGunIndx();
				}
				if(hit.collider.name == "continueGsBtn"){
			// An unlocked gun just opens level selection. A locked one is bought if money allows,
			// otherwise the player is sent to the store.
			if(PlayerPrefs.GetString ("gununlocked"+indx)=="true")
			{
						//go to lkevel selection
						Application.LoadLevel("LevelSelection");
			}else if ( PlayerPrefs.GetInt ("totalmoney") >= gunsCosts [indx]) {
				//means he has enough money so unlcok the next gun
				print ("buy gun");
				// The price is deducted before the flag is set. The >= check keeps money from
				// going below zero.
				PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") - gunsCosts [indx]);
				//total money
				totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString();
				// Both static instances must be non-null here, or this purchase throws after the
				// money is already deducted.
				LevelSelectionCs._instance.totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString();
				Store._instance.totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString();
				//set the gun on unlocked
				PlayerPrefs.SetString ("gununlocked"+indx,"true");
				//select the new unlocked gun
				PlayerPrefs.SetInt("SelectedGunNumber",indx+1);
				//set button to continue
				continueTxt.text = "CONTINUE";
				//set gun cost to purchased
				gunCost.text = "PURCHASED";
			} else {
				//no money + go to store
				Application.LoadLevel("Store_San");
					print("no money go to store");
			}

				}
		}
	}

	//button for continue buy etc
	public void Continuebtn(){
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);

				// selectedGun is assigned after LoadLevel, which still works because the scene
				// switch happens only at the end of the frame.
				if (PlayerPrefs.GetString ("gununlocked"+indx) =="true") {
			Application.LoadLevel("LevelSelection");
			selectedGun = indx;
			print("++++++++currr "+PlayerPrefs.GetInt("SelectedGunNumberIndx"));
			print("++current gun "+PlayerPrefs.GetInt("SelectedGunNumberNew"));
				} 
		else if ( PlayerPrefs.GetInt ("totalmoney") >= gunsCosts [indx]) {
						//means he has enough money so unlcok the next gun
						print ("buy gun");
						// A purchase also makes the bought gun the saved selection. The player
						// stays on this screen and presses again to continue.
						PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") - gunsCosts [indx]);
						//set total money
						totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString ();
						PlayerPrefs.SetString ("gununlocked"+indx,"true");
						PlayerPrefs.SetInt("SelectedGunNumberNew",indx+1);
						selectedGun = indx;
						//change the continue text to "continue"
						continueTxt.text = "CONTINUE";
						//set cost to purchased
						gunCost.text = "PURCHASED";
				} else {
						//no money + go to store
						Application.LoadLevel ("Store_San");
						print ("no money go to store");
				}
	}
	public void Buybtz(){
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);
		print("Buybtz");
		// This goes to the store regardless of money or unlock state.
		Application.LoadLevel ("Store_San");
	}

	public void share(){
		print("share");
		// Success of the share is reported back through AfterSharedSuccessfully, not here.
		FBMainMenu.Instance.ShareLevelCompleteNormal ();
	}

}
