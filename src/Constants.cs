using UnityEngine;

/// <summary>
/// The player's settings, on until set off.
/// </summary>
public static class Constants {

	public static bool isMusicOn () {
		return PlayerPrefs.GetInt("Music", 1) == 1;
	}

	public static bool isBloodOn () {
		return PlayerPrefs.GetInt("Blood", 1) == 1;
	}
}
