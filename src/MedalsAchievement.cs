/*
 * Subscribes to medal count changes only while incomplete, and unsubscribes once completed.
 */
using UnityEngine;

public class MedalsAchievement : Achievement {
	/// <summary>
	/// Medals for unlock achievement.
	/// </summary>
	public int medalCount = 10;

	private void Awake() {
		if (!completed) {
			Player.onMedalCountUpdated += OnMedalCountUpdated;
		}
	}

	private void OnMedalCountUpdated(int count) {
		// E.g. 5 medals of 10 gives 0.5; progress is only raised, never lowered.
		float progress = (float) count / medalCount;
		if (progress > this.progress) {
			UpdateProgress(progress);
			if (completed) {
				Player.onMedalCountUpdated -= OnMedalCountUpdated;
				AchievementDialog.Show(title);
				Player.UpdateMedalCount();
			}
		}
	}
}
