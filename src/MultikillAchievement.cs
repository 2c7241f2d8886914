/*
 * Awarded when the player scores count frags of one type at the same Time.time value, which Unity
 * holds fixed within a frame. Listens to every scenario while incomplete and drops all hooks after
 * the award.
 */
using UnityEngine;

public class MultikillAchievement : Achievement {
	/// <summary>
	/// Frag type.
	/// </summary>
	public FragsController.FragType fragType;

	public int count = 1;

	private FragsController fragsController;
	private float time;
	private int killCount;

	private void Awake() {
		if (!completed) {
			Scenario.onLoaded += OnScenarioLoaded;
		}
	}

	private void OnScenarioLoaded(Scenario scenario) {
		scenario.onFinished += OnScenarioFinished;

		fragsController = FragsController.Find();
		if (fragsController != null) {
			fragsController.onAddedFragBonus += OnAddedFragBonus;
		}
		// killCount restarts per scenario, but time is kept, so only the frame comparison below
		// decides streaks.
		killCount = 0;
	}

	private void OnScenarioFinished(Scenario scenario) {
		scenario.onFinished -= OnScenarioFinished;

		if (fragsController != null) {
			fragsController.onAddedFragBonus -= OnAddedFragBonus;
		}
	}

	private void OnAddedFragBonus(int ownerID, FragsController.FragType fragType, int points) {
		if (fragType == this.fragType && Player.id == ownerID) {
			// A matching Time.time means the frag came in the same frame; otherwise the streak
			// restarts at 1. E.g. count 2: two frags in one frame give killCount 2 and the award.
			if (time == Time.time) {
				killCount++;
			}
			else {
				killCount = 1;
				time = Time.time;
			}
			if (killCount >= count) {
				UpdateProgress(1.0f);
				AchievementDialog.Show(title);
				Player.UpdateMedalCount();
				fragsController.onAddedFragBonus -= OnAddedFragBonus;
				fragsController = null;
				Scenario.onLoaded -= OnScenarioLoaded;
			}
		}
	}
}
