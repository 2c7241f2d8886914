/*
 * An AObject whose Rotate passes straight to its transform's Rotate.
 */
using UnityEngine;

public class UnitAnimationClip : AObject {
	public void Rotate(Vector3 eulerAngles, Space relativeTo) {
		transform.Rotate(eulerAngles, relativeTo);
	}
}
