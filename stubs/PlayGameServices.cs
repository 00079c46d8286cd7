// Stand-in for Prime31's Google Play Game Services plug-in (sign-in, leaderboards,
// achievements): each call prints itself with its arguments; nobody is signed in.
using UnityEngine;

namespace Prime31 {
	public static class PlayGameServices {
		public static void authenticate() {
			Debug.Log("PlayGameServices.authenticate");
		}

		public static void submitScore(string leaderboardId, long score, string scoreTag) {
			string tag = string.IsNullOrEmpty(scoreTag) ? "" : " " + scoreTag;
			Debug.Log("PlayGameServices.submitScore " + leaderboardId + " " + score + tag);
		}

		public static void showLeaderboard(string leaderboardId) {
			Debug.Log("PlayGameServices.showLeaderboard " + leaderboardId);
		}

		public static void showAchievements() {
			Debug.Log("PlayGameServices.showAchievements");
		}

		public static void unlockAchievement(string achievementId) {
			Debug.Log("PlayGameServices.unlockAchievement " + achievementId);
		}
	}
}
