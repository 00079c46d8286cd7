// What every test shares: one engine, reset before each test, and the example's scenes, driven
// with taps, UI presses, keys and frames. A script's exception fails the test.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected Play ()
	{
		Scenes.Register ();
		Host.Reset ();
		GoogleIAB.resetForTests ();
		Advertisement.resetForTests ();
		Menu.isFreeGiftInstantiate = Menu.fromLevelComplete = Menu.fromGunSelection = false;
		Menu.currentPage = null;
		FreeGiftTimer.FreeGiftWon = false;
		LevelSelectionCs.selectedLevel = 0;
		Console.SetOut (output);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		Assert.Empty (Host.Errors);
	}

	/// <summary>What the game printed so far.</summary>
	protected string Output { get { return output.ToString (); } }

	/// <summary>Loads the scene and runs its first frame.</summary>
	protected static void Load (string scene)
	{
		Assert.True (Host.Load (scene));
		Host.Frame ();
	}

	protected static void Tap (string name) { Assert.True (Host.Tap (name), "no tappable " + name); }
	protected static void Press (string typeAndMethod) { Assert.True (Host.Click (typeAndMethod), "no " + typeAndMethod); }
	protected static void Escape () { Host.Key (KeyCode.Escape); }
	protected static void Wait (float seconds) { Host.Run (seconds); }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static GameObject Obj (string name) { return GameObject.Find (name); }
	protected static T Find<T> () where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T> (); }

	/// <summary>The text an active object shows (TextMesh, GUIText or UI Text).</summary>
	protected static string Text (string name)
	{
		GameObject go = Obj (name);
		Assert.NotNull (go);
		return Program.TextOf (go);
	}

	/// <summary>Level n as picked on level selection: past the objective popup (Resume), playing.</summary>
	protected static GameManager PlayLevel (int level)
	{
		LevelSelectionCs.selectedLevel = level;
		PlayerPrefs.SetInt ("Levelclick", level);
		PlayerPrefs.SetInt ("unlockedLevels", Math.Max (level, PlayerPrefs.GetInt ("unlockedLevels")));
		Load ("Level" + level);
		Wait (0.6f);
		Assert.Equal (0, Time.timeScale);
		Press ("GameManager.Resume");
		return GameManager.instance;
	}
}
