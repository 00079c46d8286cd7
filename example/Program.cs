// The start of the game: plays the Unity player's part. It registers the scenes, opens the first
// one (or the one named as the first argument) and reads one command a line from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		Scenes.Register ();
		string first = args.Length > 0 ? args [0] : "Menu_San";
		// A start in a level plays it as if it had been picked on level selection.
		int level;
		if (first.StartsWith ("Level") && int.TryParse (first.Substring (5), out level)) {
			LevelSelectionCs.selectedLevel = level;
			PlayerPrefs.SetInt ("Levelclick", level);
		}
		if (!Host.Load (first))
			return 1;
		string line;
		while (!Host.HasQuit && (line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length > 0 && !Run (line))
				Console.WriteLine ("? " + line + " (commands: tap NAME, press Type.Method, key escape, wait SECONDS, show)");
		}
		return 0;
	}

	/// <summary>One command; every command runs at least one frame. False when it can't be done.</summary>
	public static bool Run (string line)
	{
		int space = line.IndexOf (' ');
		string verb = space < 0 ? line : line.Substring (0, space);
		string arg = space < 0 ? "" : line.Substring (space + 1).Trim ();
		float seconds;
		KeyCode key;
		switch (verb) {
		case "tap":
			return Host.Tap (arg);
		case "press":
			return Host.Click (arg);
		case "key":
			if (!Enum.TryParse (arg, true, out key))
				return false;
			Host.Key (key);
			return true;
		case "wait":
			if (!float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				return false;
			Host.Run (seconds);
			return true;
		case "show":
			Host.Frame ();
			Show ();
			return true;
		}
		return false;
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevelName);
		foreach (GameObject go in Host.ActiveObjects) {
			string text = TextOf (go);
			Console.WriteLine ("  " + go.name + (text != null ? ": " + text.Replace ("\n", " ") : ""));
		}
	}

	/// <summary>The text an object shows (TextMesh, GUIText or UI Text), or null.</summary>
	public static string TextOf (GameObject go)
	{
		if (go.GetComponent<TextMesh> ())
			return go.GetComponent<TextMesh> ().text;
		if (go.GetComponent<GUIText> ())
			return go.GetComponent<GUIText> ().text;
		if (go.GetComponent<UnityEngine.UI.Text> ())
			return go.GetComponent<UnityEngine.UI.Text> ().text;
		return null;
	}
}
