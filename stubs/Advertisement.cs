// Stand-in for Unity Ads (UnityEngine.Advertisements): Initialize marks it initialized, Show
// prints the placement and reports a finished ad to its callback. Nothing is shown.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId) {
			Debug.Log("ads initialize " + gameId);
			isInitialized = true;
		}

		public static void Show(string placementId, ShowOptions options) {
			Debug.Log("ads show " + placementId);
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}

		// For tests: back to not initialized.
		public static void resetForTests() {
			isInitialized = false;
		}
	}
}
