/*
 * Locates the scene's highscores leaderboard by component type rather than by tag.
 */
using UnityEngine;

public class HighscoresLeaderboard : Leaderboard {
	public static HighscoresLeaderboard Find() {
		return (HighscoresLeaderboard) FindObjectOfType(typeof(HighscoresLeaderboard));
	}
}
