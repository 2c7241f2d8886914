using UnityEngine;
using System;

public class Leaderboard : MonoBehaviour {
	public string id;

	public event Action<Leaderboard> onScoreUpdated;

	/// <summary>
	/// Leaderboard score.
	/// </summary>
	public int score {
		get {
			// Shares the PlayerPrefs key space with achievements, so id must not match an
			// achievement id.
			return PlayerPrefs.HasKey(id) ? PlayerPrefs.GetInt(id) : 0;
		}
		set {
			PlayerPrefs.SetInt(id, value);
		}
	}

	/// <summary>
	/// Update Leaderboard score.
	/// </summary>
	public void UpdateScore(int value) {
		score = value;
		// Listeners are notified on every call, even if the score is unchanged.
		if (onScoreUpdated != null) {
			onScoreUpdated(this);
		}
	}

	/// <summary>
	/// Update Leaderboard score only when value is higher.
	/// </summary>
	public void UpdateScoreIfNeed(int value) {
		if (value > score) {
			UpdateScore(value);
		}
	}

	/// <summary>
	/// Reset score.
	/// </summary>
	public virtual void Reset() {
		PlayerPrefs.DeleteKey(id);
	}
}
