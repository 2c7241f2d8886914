/*
 * Awarded when a mission is completed while the player's frag points stay at or below
 * maxFragCount. Points, not kills, are summed, and the total restarts at each mission load. After
 * the award the achievement stops listening to scenario loads.
 */
using UnityEngine;

public class MissionFragAchievement : Achievement {
	/// <summary>
	/// Max Frag Count.
	/// </summary>
	public int maxFragCount;

	private int fragCount;
	private FragsController fragsController;

	private void Awake() {
		if (!completed) {
			Scenario.onLoaded += OnScenarioLoaded;
		}
	}

	private void OnScenarioLoaded(Scenario scenario) {
		MissionScenario missionScenario = scenario as MissionScenario;
		if (missionScenario != null) {
			missionScenario.onFinished += OnScenarioFinished;

			fragsController = FragsController.Find();
			if (fragsController != null) {
				fragsController.onAddedFragBonus += OnAddedFragBonus;
			}
			// Reset per mission, so points from earlier missions never count against this one.
			fragCount = 0;
		}
	}

	private void OnScenarioFinished(Scenario scenario) {
		scenario.onFinished -= OnScenarioFinished;

		if (fragsController != null) {
			fragsController.onAddedFragBonus -= OnAddedFragBonus;
		}

		MissionScenario missionScenario = (MissionScenario) scenario;
		// E.g. maxFragCount 0 requires completing the mission without earning any frag points.
		if (missionScenario.missionCompleted && fragCount <= maxFragCount) {
			UpdateProgress(1.0f);
			AchievementDialog.Show(title);
			Player.UpdateMedalCount();

			// Only a successful award unhooks the load handler; failed missions leave it attached
			// for later tries.
			Scenario.onLoaded -= OnScenarioLoaded;
		}
	}

	private void OnAddedFragBonus(int ownerID, FragsController.FragType fragType, int points) {
		if (Player.id == ownerID) {
			// Adds the bonus points rather than 1, so a single high-value frag can exceed the
			// limit.
			fragCount += points;
		}
	}
}
