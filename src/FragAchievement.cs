/*
 * Counts the player's frags of one type in any scenario, each adding 1/count to a local copy of
 * progress. Reaching 1 is saved and announced at once; a smaller gain is saved when the scenario
 * finishes.
 */
using UnityEngine;

public class FragAchievement : Achievement {
	/// <summary>
	/// Frag type.
	/// </summary>
	public FragsController.FragType fragType;

	public int count = 1;

	private FragsController fragsController;
	private float localProgress;

	private void Awake() {
		Scenario.onLoaded += OnScenarioLoaded;
	}

	private void OnScenarioLoaded(Scenario scenario) {
		if (!completed) {
			scenario.onFinished += OnScenarioFinished;

			fragsController = FragsController.Find();
			// Starting from the saved value lets frags accumulate across scenarios; e.g. count 4
			// and saved 0.5, one more frag gives 0.75, stored at finish.
			localProgress = this.progress;
			if (fragsController != null) {
				fragsController.onAddedFragBonus += OnAddedFragBonus;
			}
		}
	}

	private void OnScenarioFinished(Scenario scenario) {
		scenario.onFinished -= OnScenarioFinished;

		if (fragsController != null) {
			fragsController.onAddedFragBonus -= OnAddedFragBonus;

			if (!completed && localProgress > this.progress) {
				UpdateProgress(localProgress);
			}
		}
	}

	private void OnAddedFragBonus(int ownerID, FragsController.FragType fragType, int points) {
		if (fragType == this.fragType && Player.id == ownerID) {
			localProgress += 1.0f / count;
			if (localProgress >= 1.0f) {
				UpdateProgress(1.0f);
				fragsController.onAddedFragBonus -= OnAddedFragBonus;
				// Clearing the reference makes OnScenarioFinished skip both unsubscribing again
				// and saving progress.
				fragsController = null;
				Player.UpdateMedalCount();
				AchievementDialog.Show(title);
			}
		}
	}
}
