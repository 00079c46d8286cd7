/*
 * Shows and toggles sound and music settings stored in PlayerPrefs, where 0 means on. A missing
 * key reads as 0, so both settings start on. Clicks are found by raycast on collider names, and
 * the music toggle also mutes Menu's background audio source.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

	public GameObject soundBtn,musicBtn;
	public TextMesh sndOnTxt,sndOffTxt,musicOnTxt,musicOffTxt;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("soundKey") == 0){
			sndOnTxt.gameObject.SetActive(true);
			sndOffTxt.gameObject.SetActive(false);
		}else{
			sndOnTxt.gameObject.SetActive(false);
			sndOffTxt.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetInt("musicKey") == 0){
			musicOnTxt.gameObject.SetActive(true);
			musicOffTxt.gameObject.SetActive(false);
		}else{
			musicOnTxt.gameObject.SetActive(false);
			musicOffTxt.gameObject.SetActive(true);
		}
	}
	
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		// Only colliders within 100 units of the camera register.
		if (Physics.Raycast(ray, out hit, 100))
		{
			if (Input.GetMouseButtonDown (0))
			{
				if(hit.collider.name == "soundBtn")
				{	
					CheckSound();
				}
				if( hit.collider.name == "MusicBtn")
				{		
					CheckMusic();
				}
			}
		}
	}

	/// <summary>
	/// Only the stored flag and labels change here; nothing in this class applies the sound
	/// setting.
	/// </summary>
	void CheckSound()
	{
		if(PlayerPrefs.GetInt("soundKey") == 0){
			sndOnTxt.gameObject.SetActive(false);
			sndOffTxt.gameObject.SetActive(true);
			PlayerPrefs.SetInt("soundKey",1);
		}
		else{
			sndOnTxt.gameObject.SetActive(true);
			sndOffTxt.gameObject.SetActive(false);
			PlayerPrefs.SetInt("soundKey",0);
		}
	}
	void CheckMusic()
	{
		if(PlayerPrefs.GetInt("musicKey") == 0){
			musicOnTxt.gameObject.SetActive(false);
			musicOffTxt.gameObject.SetActive(true);
			PlayerPrefs.SetInt("musicKey",1);
			// Needs a Menu in the scene, since it reaches menuBg through Menu._instance.
			Menu._instance.menuBg.GetComponent<AudioSource>().mute = true;
		}
		else{
			musicOnTxt.gameObject.SetActive(true);
			musicOffTxt.gameObject.SetActive(false);
			PlayerPrefs.SetInt("musicKey",0);
			Menu._instance.menuBg.GetComponent<AudioSource>().mute = false;
		}
	}
}
