using UnityEngine;

public class HighscoresLeaderboard : Leaderboard {
	public static HighscoresLeaderboard Find() {
		return (HighscoresLeaderboard) FindObjectOfType(typeof(HighscoresLeaderboard));
	}

	public void UpdateScoreIfNeed(int value) {
		if (value > score) {
			UpdateScore(value);
		}
	}
}
