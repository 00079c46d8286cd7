/*
 * Mutes this object's AudioSource at start unless the musicKey preference is 0; a missing key
 * reads as 0.
 */
using UnityEngine;

public class CheckBgSound : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("musicKey")==0){
			this.gameObject.GetComponent<AudioSource>().mute=false;
		}else{
			this.gameObject.GetComponent<AudioSource>().mute=true;
		}
	
	}
	

}
