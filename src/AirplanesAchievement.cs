/*
 * After each mission scenario, progress becomes the fraction of airplane list entries counted as
 * bought: those priced at or below the player's medal count, or with m_lock set. Progress is only
 * ever raised, never lowered.
 */
using UnityEngine;

public class AirplanesAchievement : Achievement {
	/// <summary>
	/// Airplanes count.
	/// </summary>
	public int airplaneCount = 5;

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

		AirplaneData airplaneData = AirplaneData.Find();
		int medalCount = Player.medalCount;
		int count = airplaneData.airplaneList.Length;
		int bought = 0;
		foreach (AirplaneData.AirplaneInfo airplaneInfo in airplaneData.airplaneList) {
			if (airplaneInfo.price <= medalCount || airplaneInfo.m_lock) {
				bought ++;
			}
		}

		// E.g. 2 of 5 entries gives 0.4; an empty list gives 0/0, a float NaN, which fails the
		// comparison below so nothing is stored.
		float progress = (float) bought / count;
		if (progress > this.progress) {
			UpdateProgress(progress);
			if (completed) {
				Player.UpdateMedalCount();
				AchievementDialog.Show(title);
			}
		}
	}
}
