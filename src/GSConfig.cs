using UnityEngine;

/// <summary>
/// Play Games Services ids and calls: leaderboard, achievements, and the achievements earned by
/// levels completed.
/// </summary>
public static class GSConfig {

	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	// One achievement for every 5 levels completed; achievementLevels[i] levels unlock
	// achievementIDs[i].
	public static string[] achievementIDs = {
		"YOUR_ACHIEVEMENT_ID_5LEVELS",
		"YOUR_ACHIEVEMENT_ID_10LEVELS",
		"YOUR_ACHIEVEMENT_ID_15LEVELS",
		"YOUR_ACHIEVEMENT_ID_20LEVELS"
	};
	public static int[] achievementLevels = { 5, 10, 15, 20 };

	public static void ShowLeaderBoard ()
	{
		Prime31.PlayGameServices.showLeaderboard (LeaderBoardID);
	}

	public static void ShowAchievements ()
	{
		Prime31.PlayGameServices.showAchievements ();
	}

	/// <summary>
	/// "unlockedLevels" is one more than the levels completed, e.g. 11 after completing 10 levels
	/// unlocks the 5 and 10 level achievements.
	/// </summary>
	public static void CheckAchievments ()
	{
		int levelsCompleted = PlayerPrefs.GetInt ("unlockedLevels") - 1;
		for (int i = 0; i < achievementIDs.Length; i++) {
			if (levelsCompleted >= achievementLevels [i]) {
				Prime31.PlayGameServices.unlockAchievement (achievementIDs [i]);
			}
		}
	}
}
