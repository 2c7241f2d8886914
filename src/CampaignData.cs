/*
 * Holds the scene's list of campaign missions and derives campaign totals from their stored state.
 * Awake numbers the missions and links each one to the next, which MissionData needs before it
 * reads its PlayerPrefs keys or opens the following mission.
 */
using UnityEngine;

public class CampaignData : MonoBehaviour {
	private const string TAG = "CampaignData";

	public MissionData[] missionData;

	public int missionCount {
		get { return missionData.Length; }
	}

	public int completedMissionCount {
		get {
			int count = 0;
			foreach (MissionData mission in missionData) {
				// Any medal, Bronze or better, counts as completed.
				if (mission.status > MissionData.Status.None) {
					count++;
				}
			}
			return count;
		}
	}

	public int highscore {
		get {
			int sum = 0;
			foreach (MissionData mission in missionData) {
				sum += mission.highscore;
			}
			return sum;
		}
	}

	public static CampaignData Find() {
		GameObject obj = GameObject.FindWithTag(TAG);
		return (obj != null) ? obj.GetComponent<CampaignData>() : null;
	}

	void Awake() {
		for (int i = 0; i < missionData.Length; i++) {
			missionData[i].index = i;
			// The last mission gets null, so completing it opens nothing.
			missionData[i].nextMission = (i + 1 < missionData.Length) ? missionData[i + 1] : null;
		}
	}

	// Medals of the missions firstMission..lastMission-1.
	public int GetMedalCount(int firstMission, int lastMission) {
		int count = 0;
		for (int i = firstMission; i < lastMission; i++) {
			count += missionData[i].medalCount;
		}
		return count;
	}

	public int GetMaxMedalCount(int firstMission, int lastMission) {
		// Counts Gold on each mission; three missions give 3 × 3 = 9.
		return (lastMission - firstMission) * MissionData.GetMedalCountFromStatus(MissionData.Status.Gold);
	}

	public void ResetData() {
		foreach (MissionData mission in missionData) {
			mission.ResetData();
		}
	}
}
