/*
 * Static game-wide settings and scene loading. Pause works through the time scale, total play time
 * is stored in PlayerPrefs, and the loaders here all go through LoadLevel, so a loading screen
 * shows first when one exists.
 */
using UnityEngine;

public static class Game {
	private const string TIME_KEY = "GameTime";
	private const string MENU_SCENE = "Menu";

	public static bool sound = true;
	public static bool freeVersion;
	public static bool debugMode;

	public static bool pause {
		// Any nonzero time scale, including a slowed one, reads as not paused.
		get { return Time.timeScale == 0f; }
		set { Time.timeScale = value ? 0f : 1f; }
	}

	// Total play time in seconds.
	public static float time {
		get { return PlayerPrefs.GetFloat(TIME_KEY, 0f); }
		set { PlayerPrefs.SetFloat(TIME_KEY, value); }
	}

	public static void LoadLevel(string name) {
		LoadingScreen loadingScreen = LoadingScreen.Find();
		if (loadingScreen != null) {
			loadingScreen.Show();
		}
		Application.LoadLevel(name);
	}

	public static void RestartLevel() {
		LoadLevel(Application.loadedLevelName);
	}

	public static void LoadCampaignScreen() {
		MainMenu.showCampaignAtStart = true;
		LoadLevel(MENU_SCENE);
	}
}
