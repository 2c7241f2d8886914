/*
 * Spins the object about its own axes by rotate scaled by the fixed step on each physics tick. It
 * can reset its rotation when enabled.
 */
using UnityEngine;

public class SelfRotateAnimation : UnitAnimationClip {
	public Vector3 rotate;
	public bool resetLocalRotation = true;
	
	void OnEnable() {
		if (resetLocalRotation) {
			localRotation = Quaternion.identity;
		}
	}
	
	void FixedUpdate() {
		Rotate(rotate * Time.deltaTime, Space.Self);
	}
}
