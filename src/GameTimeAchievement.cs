/*
 * Adds each finished scenario's timer value as a fraction of time to the stored progress, which
 * the base setter clamps to 1.
 */
using UnityEngine;

public class GameTimeAchievement : Achievement {
	private const float HOUR_TO_SEC = 3600.0f;
	private const float MIN_TO_SEC = 60.0f;

	/// <summary>
	/// Play time to unlock achievement.
	/// </summary>
	public float time;

	private void Awake() {
		Scenario.onLoaded += OnScenarioLoaded;
	}
	
	private void OnScenarioLoaded(Scenario scenario) {
		if (!completed) {
			scenario.onFinished += OnScenarioFinished;
		}
	}

	private void OnScenarioFinished(Scenario scenario) {
		scenario.onFinished -= OnScenarioFinished;
		// E.g. time 600 and a timer value of 150 adds 0.25; completion shows description rather
		// than title.
		UpdateProgress(progress + scenario.scenarioTimer.value / time);
		if (completed) {
			Player.UpdateMedalCount();
			AchievementDialog.Show(description);
		}
	}
}
