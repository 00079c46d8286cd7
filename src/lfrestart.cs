using UnityEngine;

public class lfrestart : MonoBehaviour{

	int clickedLevel;
	// Use this for initialization
	void Start () {
		clickedLevel = PlayerPrefs.GetInt("Levelclick");
		print (clickedLevel);
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public void OnMouseDown(){
		print ("rowan");

		Application.LoadLevel("LoadingScene");
		// Builds the scene name from the saved pick; 3 gives Level3.
		Loading.LevelToLoad = "Level"+PlayerPrefs.GetInt("Levelclick");
		print(LevelSelectionCs.selectedLevel);
	}
}
