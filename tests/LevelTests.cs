/*
 * Drives the level scenes through the shared Play helpers. It checks the HUD counters, the
 * countdown and pause, restart and home, level completion, the out-of-ammo and time-up popups,
 * bottle spawning and failing, the camera's field of view and the moving scenery. Most tests start
 * from PlayLevel, which leaves the level running at time scale 1. GameObject.Find sees only active
 * objects, so a null page or popup means it is hidden.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Counts active bottles of both kinds by name, so a destroyed or deactivated bottle drops out
	/// of the count.
	/// </summary>
	static int Bottles { get { return Host.ActiveObjects.Count (o => o.name == "Bottle" || o.name == "FlyBottle"); } }

	[Fact]
	public void HudCountersFollowPlay ()
	{
		PlayerPrefs.SetInt ("totalScore", 4500);
		PlayLevel (1);
		Assert.Equal ("4500", Text ("TotalScoreText"));
		Press ("GameManager.ReduceBullets");
		Press ("GameManager.IncreaseScore");
		Press ("GameManager.DecreaseTgcount");
		// One press each moves bullets from 10 to 9, score to 10 and targets from 3 to 2. The
		// starting 10 bullets and 3 targets match the ammo and completion tests below.
		Assert.Equal (new[] { "9", "10", "2" }, new[] { Text ("BulletText"), Text ("ScoreText"), Text ("TargetText") });
		Press ("GameManager.IncreaseBullets");
		Assert.Equal ("11", Text ("BulletText"));
	}

	[Fact]
	public void CountdownFallsWhilePlayingAndStopsWhilePaused ()
	{
		GameManager gm = PlayLevel (1);
		int t = gm.time;
		Wait (1);
		// One second of play takes 60 off time, so time counts sixtieths of a second, and TimeText
		// shows whole seconds by integer division.
		Assert.Equal (t - 60, gm.time);
		Assert.Equal ((gm.time / 60).ToString (), Text ("TimeText"));
		// Tapping another object leaves the time scale at 1, unlike the pause button next.
		Tap ("score-board");
		Assert.Equal (1, Time.timeScale);
		Tap ("Pausebutton");
		Assert.True (Obj ("PausePage") && !Obj ("HUD") && Time.timeScale == 0);
		t = gm.time;
		Wait (1);
		// With the time scale at 0, a second of Wait takes nothing off the countdown.
		Assert.Equal (t, gm.time);
		Press ("GameManager.Resume");
		Assert.True (!Obj ("PausePage") && Obj ("HUD") && Time.timeScale == 1);
		Assert.Equal (t, gm.time);
	}

	[Fact]
	public void EscapePausesOnKeyUpOnlyWhilePlaying ()
	{
		LevelSelectionCs.selectedLevel = 1;
		Load ("Level1");
		Wait (0.6f);
		// The objective popup is still up after loading, so Escape opens no pause page even after
		// a frame.
		Escape ();
		Host.Frame ();
		Assert.Null (Obj ("PausePage"));
		Press ("GameManager.Resume");
		Escape ();
		// During play the pause page does not appear in the same step as the key; it shows once
		// the next frame runs.
		Assert.Null (Obj ("PausePage"));
		Host.Frame ();
		Assert.True (Obj ("PausePage") && !Obj ("HUD") && Time.timeScale == 0);
	}

	[Fact]
	public void PausePageRestartsLevelAndGoesHome ()
	{
		PlayLevel (2);
		Tap ("Pausebutton");
		Press ("PauseGame.RestartGame");
		Assert.Equal ("LoadingScene", Scene);
		// Restart passes through LoadingScene, which reaches the level one frame later with time
		// running again.
		Host.Frame ();
		Assert.Equal ("Level2", Scene);
		Assert.Equal (1, Time.timeScale);
		Host.Frame ();
		Tap ("Pausebutton");
		Press ("PauseGame.GoToHome");
		Host.Frame ();
		Assert.Equal ("Menu_San", Scene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ClearingTargetsCompletesAndUnlocksNextLevelOnce ()
	{
		foreach (int unlocked in new[] { 1, 5 }) {
			// With 1 unlocked, clearing level 1 raises the count to 2; with 5 it stays 5.
			// PlayLevel itself keeps the larger stored value.
			PlayerPrefs.SetInt ("unlockedLevels", unlocked);
			PlayLevel (1);
			for (int i = 0; i < 3; i++)
				Press ("GameManager.DecreaseTgcount");
			Wait (0.5f);
			Assert.Equal ("LevelComplete", Scene);
			Assert.Equal (unlocked == 1 ? 2 : 5, PlayerPrefs.GetInt ("unlockedLevels"));
		}
	}

	[Fact]
	public void OutOfAmmoOffersVideoThatRestoresBulletsAndTime ()
	{
		GameManager gm = PlayLevel (1);
		for (int i = 0; i < 10; i++)
			Press ("GameManager.ReduceBullets");
		// Emptying the gun shows no popup at once; it is up 0.5 s later with time stopped.
		Assert.Null (Obj ("VideoPopUp"));
		Wait (0.5f);
		Assert.True (Obj ("VideoPopUp") && Obj ("Outofammo") && Time.timeScale == 0);
		Press ("TargetPopUp.Watch");
		Assert.True (!Obj ("VideoPopUp") && !Obj ("Outofammo") && Time.timeScale == 1);
		Assert.Equal ("10", Text ("BulletText"));
		Assert.Equal (gm.timeToAssign, gm.time);
	}

	[Fact]
	public void TimeUpOffersVideoAndGivingUpFails ()
	{
		// 30 sixtieths is half a second, so the 0.5 s Wait runs the clock out.
		PlayLevel (1).time = 30;
		Wait (0.5f);
		Assert.True (Obj ("VideoPopUp") && Obj ("timeuppng") && Time.timeScale == 0);
		Press ("TargetPopUp.GiveUp");
		Assert.Equal ("LevelFailedd", Scene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void BottlesSpawnAtOnceAndEverySpawnTime ()
	{
		PlayLevel (1);
		Assert.Equal (1, Bottles);
		Wait (2.6f);
		Assert.Equal (2, Bottles);
	}

	[Fact]
	public void GroundedBottleFailsLevelAfterThreeSecondsFlyBottleDoesNot ()
	{
		foreach (int kind in new[] { 1, 0 }) {
			LevelSelectionCs.selectedLevel = 1;
			// Host.Load skips Load's first frame, so the bottles array is cut to one prefab before
			// any frame runs. Kind 1 must leave the level running; kind 0 must fail it.
			Host.Load ("Level1");
			BottleSpawner s = Find<BottleSpawner> ();
			s.bottles = new[] { s.bottles [kind] };
			Wait (0.6f);
			Press ("GameManager.Resume");
			// Waits at most 600 frames for a Blast object. The failure must land between 2.9 and
			// 3.1 s after that.
			for (int i = 0; i < 600 && !Obj ("Blast"); i++)
				Host.Frame ();
			Wait (2.9f);
			Assert.Equal ("Level1", Scene);
			Wait (0.2f);
			Assert.Equal (kind == 1 ? "Level1" : "LevelFailedd", Scene);
		}
	}

	[Fact]
	public void CameraWidensOnlyOnScreensNarrowerThan16By9 ()
	{
		LevelSelectionCs.selectedLevel = 1;
		Load ("Level1");
		Assert.Equal (60, Find<Camera> ().fieldOfView);
		Screen.width = 1024;
		Screen.height = 768;
		Load ("Level1");
		// A 4:3 screen of 1024 by 768 gets 70 after reloading, against 60 on the default screen.
		Assert.Equal (70, Find<Camera> ().fieldOfView);
	}

	[Fact]
	public void WalkerStaysLevelAndTurnsBackRotatorsSpin ()
	{
		PlayLevel (1);
		MoveChar m = Find<MoveChar> ();
		// A fast walker aimed at x 20, y 3 moves up in x but stays at y 0 and faces 0 degrees.
		m.SpeedToMove = 30;
		m.MoveToPos.transform.position = new Vector3 (20, 3, 30);
		string[] spinners = { "Windmill", "Fan", "Signboard", "CartWheel" };
		Vector3[] before = spinners.Select (n => Obj (n).transform.eulerAngles).ToArray ();
		float x = m.transform.position.x;
		Wait (0.2f);
		Assert.True (m.transform.position.x > x && m.transform.position.y == 0 && m.transform.eulerAngles.y == 0);
		Assert.All (spinners.Select ((n, i) => Obj (n).transform.eulerAngles != before [i]), Assert.True);
		Wait (1);
		x = m.transform.position.x;
		Wait (0.2f);
		// A second later it has turned back: x falls and it faces 180 degrees, still at y 0.
		Assert.True (m.transform.position.x < x && m.transform.position.y == 0 && m.transform.eulerAngles.y == 180);
	}
}
