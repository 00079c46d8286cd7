using UnityEngine;

/// <summary>
/// Plays the click sound of the level scenes and the main menu, while the sound switch of Settings
/// is on ("soundKey" 0, or missing).
/// </summary>
public class SoundController : MonoBehaviour {

	public static SoundController Static;
	public AudioClip clickSound;

	void Awake () {
		Static = this;
	}

	public void PlayClickSound ()
	{
		if (PlayerPrefs.GetInt ("soundKey") == 0) {
			AudioSource.PlayClipAtPoint (clickSound, transform.position);
		}
	}
}
