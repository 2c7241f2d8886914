using UnityEngine;

public class MissionTimeAchievement : Achievement {
	/// <summary>
	/// Max time.
	/// </summary>
	public float time;

	private void Awake() {
		Scenario.onLoaded += OnScenarioLoaded;
	}
	
	private void OnScenarioLoaded(Scenario scenario) {
		if (!completed) {
			MissionScenario missionScenario = scenario as MissionScenario;
			if (missionScenario != null) {
				missionScenario.onFinished += OnScenarioFinished;
			}
		}
	}

	private void OnScenarioFinished(Scenario scenario) {
		scenario.onFinished -= OnScenarioFinished;
		// Awarded when the mission is completed with the timer at most time; progress jumps straight to 1.
		if (((MissionScenario) scenario).missionCompleted && scenario.scenarioTimer.value <= time) {
			UpdateProgress(1.0f);
			AchievementDialog.Show(title);
			Player.UpdateMedalCount();
		}
	}
}
