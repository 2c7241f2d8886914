/*
 * After each mission scenario, progress becomes the campaign's completed mission count divided by
 * missionCount.
 */
using UnityEngine;

public class MissionsAchievement : Achievement {
	/// <summary>
	/// Missions count.
	/// </summary>
	public int missionCount = 20;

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

		CampaignData campaignData = CampaignData.Find();
		// E.g. 5 completed of 20 gives 0.25; a lower value than the stored one is ignored below.
		float progress = (float) campaignData.completedMissionCount / missionCount;
		if (progress > this.progress) {
			UpdateProgress(progress);
			if (completed) {
				AchievementDialog.Show(title);
				Player.UpdateMedalCount();
			}
		}
	}
}
