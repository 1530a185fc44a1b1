using UnityEngine;

// The player's chosen level and the highest unlocked one, kept in PlayerPrefs; both 1 when unset.
public class Preferences
{
	static Preferences instance;
	public static Preferences Instance => instance ?? (instance = new Preferences());

	public int Level
	{
		get { return PlayerPrefs.GetInt("Level", 1); }
		set { PlayerPrefs.SetInt("Level", value); }
	}

	public int LevelUnlock
	{
		get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
		set { PlayerPrefs.SetInt("LevelUnlock", value); }
	}
}
