/*
 * Tests the end-of-level screens and the menu's free gift timer through the Play base, which loads
 * scenes, reads texts, taps buttons and advances time. Static fields and PlayerPrefs are set
 * before Load so each scene reads them on load, and Output collects the logged platform service
 * calls.
 */
using UnityEngine;
using Xunit;

public class ResultTests : Play
{
	[Fact]
	public void LevelCompleteAddsLevelScoreToRunMoneyAndLeaderboard ()
	{
		LevelSelectionCs.selectedLevel = 1;
		PlayerPrefs.SetInt ("totalScore", 500);
		PlayerPrefs.SetInt ("totalmoney", 100);
		Load ("LevelComplete");
		// Level 1 scores 2000, so the run total becomes 500 + 2000 = 2500 and money 100 + 2000 =
		// 2100.
		Assert.Equal (new[] { "2000", "2500", "2100" }, new[] { Text ("scoreTxt"), Text ("totalScoreTxt"), Text ("moneyTxt") });
		Assert.Contains ("PlayGameServices.submitScore YOUR_LEADERBOARD_ID 2000\n", Output);
	}

	[Fact]
	public void ScoreTableEndsAndDefaultAccumulate ()
	{
		int total = 0;
		// Each pair is a level and its score: level 20 gives 40000, while levels 0 and 21 both
		// give 1000. Total and money carry over between loads.
		foreach (int[] c in new[] { new[] { 20, 40000 }, new[] { 0, 1000 }, new[] { 21, 1000 } }) {
			LevelSelectionCs.selectedLevel = c [0];
			Load ("LevelComplete");
			total += c [1];
			Assert.Equal (new[] { c [1], total, total }, new[] { int.Parse (Text ("scoreTxt")), PlayerPrefs.GetInt ("totalScore"), PlayerPrefs.GetInt ("totalmoney") });
		}
	}

	[Fact]
	public void AchievementUnlocksOnceFiveLevelsAreDone ()
	{
		PlayerPrefs.SetInt ("unlockedLevels", 5);
		PlayerPrefs.SetInt ("Levelclick", 1);
		Load ("LevelComplete");
		// Replaying level 1 below the unlocked count changes nothing; finishing level 5 raises the
		// count to 6 and unlocks only the five-level achievement.
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockedLevels"));
		Assert.DoesNotContain ("unlockAchievement", Output);
		PlayerPrefs.SetInt ("Levelclick", 5);
		Load ("LevelComplete");
		Assert.Equal (6, PlayerPrefs.GetInt ("unlockedLevels"));
		Assert.Contains ("PlayGameServices.unlockAchievement YOUR_ACHIEVEMENT_ID_5LEVELS\n", Output);
		Assert.DoesNotContain ("10LEVELS", Output);
	}

	[Fact]
	public void LevelFailedShowsRunTotalRestartsSameLevelAndGoesHome ()
	{
		PlayerPrefs.SetInt ("totalScore", 1234);
		PlayerPrefs.SetInt ("Levelclick", 3);
		Load ("LevelFailedd");
		Assert.Equal ("1234", Text ("totalScoreTxt"));
		Tap ("restartBtn");
		Assert.Equal ("LoadingScene", Scene);
		// Restart opens LoadingScene, which loads the Levelclick level one frame later.
		Host.Frame ();
		Assert.Equal ("Level3", Scene);
		Load ("LevelFailedd");
		Tap ("homeBtnLf");
		Wait (0.1f);
		Assert.Equal ("Menu_San", Scene);
	}

	[Fact]
	public void FreeGiftTimerCountsDownWithPaddedSeconds ()
	{
		Load ("Menu");
		Wait (1);
		// The timer starts at 10:00 and pads seconds, so 4:10 less one second shows 4:09.
		Assert.Equal ("9:59", Text ("freeGiftTimer"));
		FreeGiftTimer t = Find<FreeGiftTimer> ();
		t.Minutes = 4;
		t.Seconds = 10;
		Wait (1);
		Assert.Equal ("4:09", Text ("freeGiftTimer"));
	}

	[Fact]
	public void GiftWonAtZeroShowsOnLevelCompleteAndClaimPaysOnce ()
	{
		Load ("Menu");
		FreeGiftTimer t = Find<FreeGiftTimer> ();
		t.Minutes = 0;
		t.Seconds = 1;
		Wait (1);
		// Reaching zero sets the static flag and resets the timer to 10:00.
		Assert.True (FreeGiftTimer.FreeGiftWon && t.Minutes == 10 && t.Seconds == 0);
		LevelSelectionCs.selectedLevel = 1;
		Load ("LevelComplete");
		Assert.Null (Obj ("freeGiftPopup"));
		Wait (0.5f);
		Assert.NotNull (Obj ("freeGiftPopup"));
		Tap ("claimBtn");
		int gift = PlayerPrefs.GetInt ("totalmoney") - 2000;
		// Level 1 paid 2000, so any extra money is the gift, a multiple of 5 from 250 to 495.
		Assert.True (gift >= 250 && gift <= 495 && gift % 5 == 0, "gift " + gift);
		Assert.False (FreeGiftTimer.FreeGiftWon);
		Assert.Equal ((gift + 2000).ToString (), Text ("moneyTxt"));
	}
}
