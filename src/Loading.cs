using UnityEngine;

/// <summary>
/// Script of the scene "LoadingScene": callers set LevelToLoad right after requesting this scene,
/// and on start it loads that scene.
/// </summary>
public class Loading : MonoBehaviour {

	public static string LevelToLoad;

	void Start () {
		print ("loading " + LevelToLoad);
		Application.LoadLevel (LevelToLoad);
	}
}
