/*
 * Base for a level scenario. On Awake it makes sure it has a timer, pauses it, and announces
 * itself through the static onLoaded; Finish raises onFinished for listeners.
 */
using UnityEngine;
using System;

public class Scenario : MonoBehaviour {
	public enum Multiplayer {
		Deathmatch,
		Assault
	}

	public static event Action<Scenario> onLoaded;
	public event Action<Scenario> onFinished;

	public Timer scenarioTimer;

	void Awake() {
		if (scenarioTimer == null) {
			scenarioTimer = gameObject.AddComponent<Timer>();
		}
		// Runs only once the mission starts.
		scenarioTimer.pause = true;

		// Static, so listeners can subscribe before this object exists.
		if (onLoaded != null) {
			onLoaded(this);
		}
	}

	public virtual void Finish() {
		if (onFinished != null) {
			onFinished(this);
		}
	}
}
