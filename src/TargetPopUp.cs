using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Video popup of a level, shown by GameManager when time is up or bullets run out: a finished
/// rewarded video continues the level, giving up fails it.
/// </summary>
public class TargetPopUp : MonoBehaviour {

	public Text VideoPopTitle;
	public GameObject VideoPopUp;

	public void Watch ()
	{
		Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
	}

	// Only a finished video continues; after a failed or skipped one the popup stays open.
	void HandleShowResult (ShowResult result)
	{
		print ("video " + result);
		if (result == ShowResult.Finished) {
			VideoPopUp.SetActive (false);
			GameManager.instance.timeuppng.SetActive (false);
			GameManager.instance.Outofammo.SetActive (false);
			GameManager.instance.ContinueOnVideoReward ();
		}
	}

	public void GiveUp ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("LevelFailedd");
	}
}
