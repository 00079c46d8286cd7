// Stand-in for the game's ad helper behaviours (gameConfigs, PlusButtonsAPIExample,
// ExitPageImage) from its ad SDK: Awake sets each static instance, and the calls print what they
// would show. No ad is shown.
using UnityEngine;

public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee;

	// Page names passed to runActions.
	public static string MENU_page = "MENU_page";
	public static string INGAME_page = "INGAME_page";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";
	public static string LEVELFAIL_page = "LEVELFAIL_page";

	// The PlayerPrefs key that holds "true" once ads are bought off.
	public static string NoAdsDone = "NoAdsDone";

	void Awake() {
		mee = this;
	}

	public void runActions(string page, int step) {
		if (PlayerPrefs.GetString(NoAdsDone) == "true") {
			print("ads off: " + page + " " + step);
			return;
		}
		print("ads " + page + " " + step);
	}
}

public class PlusButtonsAPIExample : MonoBehaviour {
	public static PlusButtonsAPIExample mee;

	void Awake() {
		mee = this;
	}

	public void ShoweButtons() {
		print("ads plus buttons");
	}
}

public class ExitPageImage : MonoBehaviour {
	public static ExitPageImage obj;

	void Awake() {
		obj = this;
	}

	public void AfterClick() {
		print("ads exit page");
	}
}
