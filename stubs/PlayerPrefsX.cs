// Stand-in for the PlayerPrefsX helper (arrays in PlayerPrefs): only SetStringArray, which the
// scripts call. The array is kept as one PlayerPrefs string, its items joined by new lines.
using UnityEngine;

public static class PlayerPrefsX {
	const string Separator = "\n";

	public static void SetStringArray(string key, string[] value) {
		PlayerPrefs.SetString(key, value == null ? "" : string.Join(Separator, value));
	}
}
