using UnityEngine;

/// <summary>
/// Shares the game's store link on a web share page. A share made on the gun screen is reported
/// back to GunSelectionCs, which unlocks gun 1.
/// </summary>
public class FBMainMenu : MonoBehaviour {

	public static FBMainMenu Instance;
	public string storeLink = "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME";

	void Awake () {
		Instance = this;
	}

	public void ShareLevelCompleteNormal ()
	{
		Share ();
	}

	public void ShareNew ()
	{
		Share ();
	}

	void Share ()
	{
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString (storeLink));
		// _instance tests false once the gun screen is gone, so only a share made there unlocks.
		if (GunSelectionCs._instance) {
			GunSelectionCs._instance.AfterSharedSuccessfully ();
		}
	}
}
