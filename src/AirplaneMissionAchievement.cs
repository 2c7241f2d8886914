/*
 * Tracks the missions finished with one airplane type as a bitmask stored beside the progress key.
 * Each completed mission flown with airplaneType sets its bit once, and progress becomes the
 * number of set bits divided by missionCount, so replaying a mission adds nothing.
 */
using UnityEngine;

public class AirplaneMissionAchievement : Achievement {
	/// <summary>
	/// Airplane Type.
	/// </summary>
	public int airplaneType;

	/// <summary>
	/// Missions count.
	/// </summary>
	public int missionCount = 20;

	public string maskKey {
		get { return string.Format("{0}.mask", id); }
	}

	/// <summary>
	/// One bit per mission index, saved under "&lt;id&gt;.mask"; 0 when nothing is stored yet.
	/// </summary>
	public int completedMissionMask {
		get {
			return PlayerPrefs.HasKey(maskKey) ? PlayerPrefs.GetInt(maskKey) : 0;
		}
		set {
			PlayerPrefs.SetInt(maskKey, value);
		}
	} 

	public int completedMissionCount {
		get {
			int count = 0;
			int mask = completedMissionMask;
			// Only bits 0 to missionCount-1 are counted; e.g. mask binary 1011 with missionCount
			// 20 gives 3.
			for (int i = 0; i < missionCount; i++) {
				if ((mask & (1 << i)) > 0) {
					count++;
				}
			}
			return count;
		}
	}

	private void Awake() {
		Scenario.onLoaded += OnScenarioLoaded;
	}
	
	private void OnScenarioLoaded(Scenario scenario) {
		if (!completed) {
			MissionScenario missionScenario = scenario as MissionScenario;
			if (missionScenario != null) {
				scenario.onFinished += OnScenarioFinished;
			}
		}
	}

	private void OnScenarioFinished(Scenario scenario) {
		scenario.onFinished -= OnScenarioFinished;

		MissionScenario missionScenario = (MissionScenario) scenario;
		if (missionScenario.missionCompleted && Player.planeType == airplaneType) {
			int mask = completedMissionMask;
			int mission = MissionLoader.mission;
			// A mission whose bit is already set is skipped, so progress changes only on a first
			// completion; e.g. the fifth distinct mission of 20 gives 0.25.
			if ((mask & (1 << mission)) == 0) {
				// Adding the bit equals setting it, since the check above proved it was 0.
				completedMissionMask += (1 << mission);
				UpdateProgress((float) completedMissionCount / missionCount);
				if (completed) {
					Player.UpdateMedalCount();
					AchievementDialog.Show(title);
				}
			}
		}
	}

	/// <summary>
	/// Both the mask and the progress key must be cleared, or completedMissionCount would survive
	/// the reset.
	/// </summary>
	public override void Reset() {
		if (PlayerPrefs.HasKey(maskKey)) {
			PlayerPrefs.DeleteKey(maskKey);
		}
		base.Reset();
	}
}
