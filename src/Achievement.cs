using System;
using UnityEngine;

public class Achievement : MonoBehaviour {
	public int icon;
	/// <summary>
	/// id is also the PlayerPrefs key for progress, and subclasses derive further keys from it, so
	/// it must be unique.
	/// </summary>
	public string id = "ru.quameza.skyaces.*";
	public string title = string.Empty;
	public string description = string.Empty;

	public event Action<Achievement> onProgressUpdated;

	/// <summary>
	/// Achievement progress (value from 0.0 to 1.0).
	/// </summary>
	public float progress {
		get {
			return PlayerPrefs.HasKey(id) ? PlayerPrefs.GetFloat(id) : 0.0f;
		}
		set {
			// Stored progress is always clamped to 0..1, so callers may pass sums above 1.
			PlayerPrefs.SetFloat(id, Mathf.Clamp01(value));
		}
	}

	/// <summary>
	/// Completed state. If true then Achievement compeled else Achievement in progress.
	/// </summary>
	public bool completed {
		get {
			// Exact comparison holds because anything at or above 1 was clamped to exactly 1.
			return progress == 1.0f;
		}
	}

	/// <summary>
	/// Update Achievement progress.
	/// </summary>
	public void UpdateProgress(float value) {
		progress = value;
		// Listeners are notified even when the value did not change.
		if (onProgressUpdated != null) {
			onProgressUpdated(this);
		}
	}

	/// <summary>
	/// Reset progress.
	/// </summary>
	public virtual void Reset() {
		PlayerPrefs.DeleteKey(id);
	}
}
