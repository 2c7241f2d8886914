/*
 * Awarded when a mission scenario ends with the player's plane at exactly health, measured as
 * armor health times armorRate truncated to int. The finish handler is hooked only for mission
 * scenarios while the achievement is incomplete, and unhooks itself.
 */
using UnityEngine;

public class AirplaneHealthAchievement : Achievement {
	/// <summary>
	/// Airplane Health.
	/// </summary>
	public int health = 1;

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

		Player player = Player.Find();
		if (player != null) {
			Airplane airplane = player.plane;
			if (airplane != null &&
			    (int) (airplane.armor.health * airplane.armorRate) == health) {
				UpdateProgress(1.0f);
				Player.UpdateMedalCount();
				AchievementDialog.Show(title);
			}
		}
	}
}
