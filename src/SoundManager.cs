using UnityEngine;

/// <summary>
/// Plays the AudioSource of the named child of the scene's "SoundManager"-tagged object, if any.
/// </summary>
public static class SoundManager {
	private const string TAG = "SoundManager";

	public static void PlayVictoryTheme() {
		Play("VictoryTheme");
	}

	public static void PlayDefeatTheme() {
		Play("DefeatTheme");
	}

	public static void PlayButtonClick(bool value) {
		Play("ButtonClick");
	}

	static void Play(string name) {
		GameObject obj = GameObject.FindWithTag(TAG);
		if (!Game.sound || obj == null) {
			return;
		}
		Transform child = obj.transform.Find(name);
		if (child != null) {
			child.GetComponent<AudioSource>().Play();
		}
	}
}
