using UnityEngine;

/// <summary>
/// The game's settings, one for the run. Each is kept in PlayerPrefs under its own name.
/// </summary>
public class Preferences {

	static Preferences instance;

	public static Preferences Instance {
		get {
			if (instance == null) {
				instance = new Preferences ();
			}
			return instance;
		}
	}

	/// <summary>The level that scene 2 plays, 1 to 6.</summary>
	public int Level {
		get { return PlayerPrefs.GetInt ("Level", 1); }
		set { PlayerPrefs.SetInt ("Level", value); }
	}

	/// <summary>The highest level that can be played.</summary>
	public int LevelUnlock {
		get { return PlayerPrefs.GetInt ("LevelUnlock", 1); }
		set { PlayerPrefs.SetInt ("LevelUnlock", value); }
	}

	/// <summary>How often the main menu was opened.</summary>
	public int RateUs {
		get { return PlayerPrefs.GetInt ("RateUs", 0); }
		set { PlayerPrefs.SetInt ("RateUs", value); }
	}

	/// <summary>1 once the player has gone to rate the game.</summary>
	public int isRate {
		get { return PlayerPrefs.GetInt ("isRate", 0); }
		set { PlayerPrefs.SetInt ("isRate", value); }
	}

	public bool Reward {
		get { return PlayerPrefs.GetInt ("Reward", 0) == 1; }
		set { PlayerPrefs.SetInt ("Reward", value ? 1 : 0); }
	}
}
