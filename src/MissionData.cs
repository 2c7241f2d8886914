/*
 * Describes one campaign mission and stores its progress in PlayerPrefs under keys built from its
 * index, so index must be set before any status, highscore or open value is read. Updates only
 * move upward: status and highscore keep the best value, and any medal opens the next mission.
 */
using UnityEngine;

[System.Serializable]
public class MissionData {
	public enum Status { None, Bronze, Silver, Gold }

	public int index;
	public string sceneName;
	public bool hidden;

	[System.NonSerialized]
	public MissionData nextMission;

	// PlayerPrefs key of a stored value of mission index.
	public static string Key(int index, string name) {
		// Index 2 and "status" give "Mission2.status".
		return string.Format("Mission{0}.{1}", index, name);
	}

	public static int GetMedalCountFromStatus(Status status) {
		// Relies on the enum order: None is 0 medals, Bronze 1, Silver 2 and Gold 3.
		return (int) status;
	}

	public Status status {
		get { return (Status) PlayerPrefs.GetInt(Key(index, "status"), 0); }
		private set { PlayerPrefs.SetInt(Key(index, "status"), (int) value); }
	}

	public int highscore {
		get { return PlayerPrefs.GetInt(Key(index, "highscore"), 0); }
		private set { PlayerPrefs.SetInt(Key(index, "highscore"), value); }
	}

	public bool open {
		// Mission 0 reads as open whatever is stored.
		get { return index == 0 || PlayerPrefs.GetInt(Key(index, "open"), 0) > 0; }
		private set { PlayerPrefs.SetInt(Key(index, "open"), value ? 1 : 0); }
	}

	public int medalCount {
		get { return GetMedalCountFromStatus(status); }
	}

	public void UpdateStatus(Status value) {
		if (value > status) {
			status = value;
		}
		if (value > Status.None && nextMission != null) {
			nextMission.open = true;
		}
	}

	public void UpdateHighscore(int points) {
		if (points > highscore) {
			highscore = points;
		}
	}

	public void Load() {
		// Stores the index in the static MissionLoader before the scene loads.
		MissionLoader.mission = index;
		// Marks the first mission choice, which ends the campaign guide.
		PlayerPrefs.SetInt(Common.TAG_FIRST_CHOOSE_1_GAME, Common.TAG_FIRST_CHOOSE_VALUE);
		Game.LoadLevel(sceneName);
	}

	public void ResetData() {
		PlayerPrefs.DeleteKey(Key(index, "status"));
		PlayerPrefs.DeleteKey(Key(index, "highscore"));
		PlayerPrefs.DeleteKey(Key(index, "open"));
	}
}
