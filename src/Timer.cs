using UnityEngine;
using System;

public class Timer : MonoBehaviour {
	public bool pause;
	public event Action<Timer> onTimeUp;

	private float time;
	private bool waiting;

	public float value { get; private set; }

	/// <summary>
	/// Restarts value at 0; onTimeUp is raised once when it reaches time.
	/// </summary>
	public void SetTime(float time) {
		this.time = time;
		value = 0f;
		waiting = true;
	}

	void Update() {
		if (pause)
			return;
		value += Time.deltaTime;
		if (waiting && value >= time) {
			waiting = false;
			if (onTimeUp != null)
				onTimeUp(this);
		}
	}
}
