/*
 * Tracks one mission's targets and its optional time limit. Start subscribes to each target's
 * destruction. When the destroyed count reaches the number of targets, the mission finishes and
 * raises onCompleted. The delayed Fail raises onFailed if the limit runs out first.
 */
using UnityEngine;
using System;

public class Mission : MonoBehaviour, MissionListener {
	public Target[] targets;
	/// <summary>
	/// Seconds of game time from the start; 0 means no limit.
	/// </summary>
	public float timeLimit;

	public event Action<Mission> onCompleted;
	public event Action<Mission> onFailed;

	int destroyedCount;
	bool finished;

	void Start() {
		foreach (Target target in targets) {
			target.onDestroyed += OnTargetDestroyed;
		}
	}

	public void MissionStarted() {
		if (timeLimit > 0) {
			Invoke("Fail", timeLimit);
		}
	}

	public void MissionFinished() {
		finished = true;
		// Cancels the pending Fail, so a finished mission can no longer time out.
		CancelInvoke();
	}

	void OnTargetDestroyed(Target target) {
		target.onDestroyed -= OnTargetDestroyed;
		++destroyedCount;
		if (!finished && destroyedCount == targets.Length) {
			MissionFinished();
			if (onCompleted != null) {
				onCompleted(this);
			}
		}
	}

	void Fail() {
		if (!finished && onFailed != null) {
			onFailed(this);
		}
	}
}
