/*
 * Kicks the object out by force from its starting local position and eases it back over time
 * seconds.
 */
using UnityEngine;

public class RecoilAnimation : AObject {
	public Vector3 force;
	public float time;

	Vector3 defaultPosition;
	float timer;
	
	void Start() {
		defaultPosition = localPosition;
	}
	
	void Update() {
		// Because timer starts at 0, the first frames after Start also run the return from the
		// kicked position.
		if (timer < time) {
			timer += Time.deltaTime;
			localPosition = Utils.Vector3Lerp(defaultPosition + force, defaultPosition, timer / time);
		}	
	}

	public void Play() {
		localPosition = defaultPosition + force;
		timer = 0f;
	}
}
