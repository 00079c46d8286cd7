using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.UI;

//level selection scene anything to do with level selection
[RequireComponent(typeof(iTween))]

public class LevelSelectionCs : MonoBehaviour {
	
	public static int selectedLevel;
	public GameObject levelsObj;
	public GameObject continueBtn;
	public GameObject[] allLevelIcons;
	public GameObject[] allLevelLockIcons;
	public float[] levelsObjPositions;
	public TextMesh totalMoneyTxt;
	//private
	private int indx;
	public static LevelSelectionCs _instance;
	// Use this for initialization
	void Start () {
		_instance = this;
		totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString();
		print ("total levels unlocked "+PlayerPrefs.GetInt ("unlockedLevels"));
		//if current level is 0 then set it to 1
		if (PlayerPrefs.GetInt ("unlockedLevels") != 0) {
		} else {
			// A missing key reads 0, so level 1 is always available.
			PlayerPrefs.SetInt ("unlockedLevels", 1);
		}

		//unlock level 
		for (int i = 0; i < PlayerPrefs.GetInt ("unlockedLevels") && i < allLevelLockIcons.Length; i++) {
					// Once the last level is done the count is one past the levels, so the loop
					// stops at the last lock icon.
					allLevelLockIcons [i].SetActive (false);
		}
		
		// The carousel opens on the highest unlocked level, or the last level once all are done.
		indx = PlayerPrefs.GetInt ("unlockedLevels")-1;
		if (indx >= levelsObjPositions.Length)
			indx = levelsObjPositions.Length - 1;
		
		
		CheckIndex ();
	}

	public void CurrentLevelsIndex (){
		for (int i = 0; i < PlayerPrefs.GetInt("unlockedLevels"); i++) {
						allLevelLockIcons [i].SetActive (false);

		
		}
	}
	
	/// <summary>
	/// levelsObjPositions and allLevelIcons are indexed in parallel by indx.
	/// </summary>
	void CheckIndex()
	{
		//mover the object according to the indx 
		iTween.MoveTo(levelsObj.gameObject, iTween.Hash("x",levelsObjPositions[indx],"time",1,"delay",0,"easetype","easeOutExpo","islocal",true));
		//make all of the icons smaller
		for (int i = 0; i < allLevelIcons.Length; i++) {
			iTween.ScaleTo(allLevelIcons[i].gameObject,iTween.Hash("x",0.7,"y",0.7f,"time",1,"delay",0	,"easetype","easeOutExpo","islocal",true));
		}
		//make the icon that syas to select scale more
		iTween.ScaleTo(allLevelIcons[indx].gameObject,iTween.Hash("x",1,"y",1f,"time",1,"delay",0	,"easetype","easeOutExpo","islocal",true));
	}

	void UnLockLevels (int UnlockNum)
	{
		PlayerPrefs.SetInt ("unlockedLevels", UnlockNum);
	}

	void LoadCurrentLevel ()
	{
		// Scene names are 1-based. For example, indx 2 loads "Level3".
		selectedLevel = indx + 1;
		PlayerPrefs.SetInt("Levelclick", selectedLevel);
				// Loading.LevelToLoad is assigned after this call but before the switch, which
				// happens at the end of the frame.
				Application.LoadLevel("LoadingScene");
				//add the currnt level to the string
				Loading.LevelToLoad = "Level" + selectedLevel;
				print ("loading level is " + Loading.LevelToLoad);
	}
	// Update is called once per frame
	void Update () {
		//mouse click for buttons
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;		
		
		if(Physics.Raycast(ray,out hit,100) && Input.GetMouseButtonDown(0))
		{
			Debug.DrawLine(ray.origin,hit.point);
						//continue btn clicked 
						if(hit.collider.name == "continueBtn")
						{
						print("index "+indx);
						print("levels "+PlayerPrefs.GetInt("unlockedLevels"));
				// Locked levels are ignored. The 0.3 second delay leaves time for the click
				// feedback.
				if( indx < PlayerPrefs.GetInt("unlockedLevels")){
									Invoke ("LoadCurrentLevel", 0.3f);
							}
						}
						//next arrow
						if(hit.collider.name == "nextBtn")
						{
							if( indx <= levelsObjPositions.Length)
							{
								indx++;
								print("indx  "+indx);
								//if current indx is bigger than the levels count then select the first one
								if(indx >= levelsObjPositions.Length)
								{

									indx = 0;
									// On wrap-around the move is nearly instant, so the strip does
									// not visibly sweep back across every level.
									iTween.MoveTo(levelsObj.gameObject, iTween.Hash("x",levelsObjPositions[indx],"time",0.01,"delay",0,"easetype","easeOutExpo","islocal",true));
								}
								else
								{
									iTween.MoveTo(levelsObj.gameObject, iTween.Hash("x",levelsObjPositions[indx],"time",1,"delay",0,"easetype","easeOutExpo","islocal",true));
								}
								
							for (int i = 0; i < allLevelIcons.Length; i++) {
									iTween.ScaleTo(allLevelIcons[i].gameObject,iTween.Hash("x",0.7,"y",0.7f,"time",1,"delay",0	,"easetype","easeOutExpo","islocal",true));
								}
								iTween.ScaleTo(allLevelIcons[indx].gameObject,iTween.Hash("x",1,"y",1f,"time",1,"delay",0	,"easetype","easeOutExpo","islocal",true));
							}

							if(indx >= PlayerPrefs.GetInt("unlockedLevels")){
								// Half alpha marks continue as unavailable for a locked level,
								// since the press is ignored there.
								iTween.FadeTo(continueBtn.gameObject,iTween.Hash("alpha",0.5,"time",1,"delay",0	,"easetype","linear","islocal",true));
							}else
							{
								iTween.FadeTo(continueBtn.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0	,"easetype","linear","islocal",true));
							}


						}
						//previous arrow
						if(hit.collider.name == "prevBtn")
						{
							if( indx >= 0)
							{
								indx--;
								print("pre "+indx);
								//if current indx is below zero then select the last one
								if(indx < 0)
								{
									// This wrap uses allLevelIcons.Length, so that array must be
									// the same length as levelsObjPositions.
									indx = allLevelIcons.Length - 1;
									iTween.MoveTo(levelsObj.gameObject, iTween.Hash("x",levelsObjPositions[indx],"time",0.01,"delay",0,"easetype","easeOutExpo","islocal",true));
								}
								else
								{
									iTween.MoveTo(levelsObj.gameObject, iTween.Hash("x",levelsObjPositions[indx],"time",1,"delay",0,"easetype","easeOutExpo","islocal",true));
								}

							for (int i = 0; i < allLevelIcons.Length; i++) {
									iTween.ScaleTo(allLevelIcons[i].gameObject,iTween.Hash("x",0.7,"y",0.7f,"time",1,"delay",0	,"easetype","easeOutExpo","islocal",true));
								}
								iTween.ScaleTo(allLevelIcons[indx].gameObject,iTween.Hash("x",1,"y",1f,"time",1,"delay",0	,"easetype","easeOutExpo","islocal",true));
							}
							print("current index is "+indx);

							if(indx >= PlayerPrefs.GetInt("unlockedLevels")){
								iTween.FadeTo(continueBtn.gameObject,iTween.Hash("alpha",0.5,"time",1,"delay",0	,"easetype","linear","islocal",true));
							}else
							{
								iTween.FadeTo(continueBtn.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0	,"easetype","linear","islocal",true));
							}
						}
					
		}
	}
}
