/*
 * Listener implementation that only writes each achievement, leaderboard, show and reset event to
 * the Unity log, with ids and current values for the update events.
 */
using UnityEngine;

public class GameCenterAdapter : AchievementsControllerListener {
	private const float RATIO = 100.0f;

	public override void LeaderboartUpdated(Leaderboard leaderboard) {
		// Reads the score after it was stored, so the logged value is the new one.
		Debug.Log(string.Format("Leaderboart <{0}> updated : {1}", leaderboard.id, leaderboard.score));
	}

	public override void AchievementUpdated(Achievement achievement) {
		Debug.Log(string.Format("Achievement <{0}> updated : {1}", achievement.id, achievement.progress));
	}

	public override void ResetAchievements() {
		Debug.Log("ResetAchievements");
	}

	public override void ShowAchievements() {
		Debug.Log("ShowAchievements");
	}
	
	public override void ShowHighscores() {
		Debug.Log("ShowHighscores");
	}
}
