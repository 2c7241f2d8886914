/*
 * Vector3Lerp only forwards to Vector3.Lerp, so t is clamped to 0..1.
 */
using UnityEngine;

public static class Utils {
	public static Vector3 Vector3Lerp(Vector3 from, Vector3 to, float t) {
		return Vector3.Lerp(from, to, t);
	}
}
