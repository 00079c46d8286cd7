/*
 * Pause menu actions: restart through GameManager, or reset the time scale and load the loading
 * scene aimed at Menu_San.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void  RestartGame  (){
		GameManager.instance.ReStart ();
	}
	
	public void  GoToHome  (){
		Time.timeScale = 1;
		Application.LoadLevel("LoadingScene");
		Loading.LevelToLoad = "Menu_San";
	}
}
