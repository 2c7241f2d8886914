/*
 * Rotates the UVs from startIndex to endIndex inclusive, in place, about a pivot point by an angle
 * in degrees, and returns the same array. One variant rotates with a quaternion about the z axis,
 * the other with explicit sine and cosine.
 */
using UnityEngine;

public class UVRotate {
	public static Vector2[] RotateUVArowndQuat(Vector2 point, Vector2[] uv, float angle, int startIndex, int endIndex) {
		Quaternion quat = Quaternion.Euler(Vector3.forward * angle);
		for (int i = 0; i < uv.Length; i++) {
			// The loop walks the whole array, but only indices inside the inclusive range are
			// moved.
			if (i >= startIndex && i <= endIndex) {
				uv[i] -= point;
				uv[i] = quat * new Vector3(uv[i].x, uv[i].y);
				uv[i] += point;
			}			
		}
		return uv;
	}

	public static Vector2[] RotateUVArownd(Vector2 point, Vector2[] uv, float angle, int startIndex, int endIndex) {
		float sinAngle = Mathf.Sin(Mathf.Deg2Rad * angle);
		float cosAngle = Mathf.Cos(Mathf.Deg2Rad * angle);
		for (int i = 0; i < uv.Length; i++) {
			if (i >= startIndex && i <= endIndex) {
				uv[i] -= point;
				// x goes to a temporary because the y formula still needs the original x; e.g. 90
				// degrees turns (1,0) relative to the pivot into (0,1).
				float x = uv[i].x * cosAngle - uv[i].y *sinAngle; 
    			uv[i].y = uv[i].x * sinAngle + uv[i].y * cosAngle;
				uv[i].x = x;
				uv[i] += point;
			}			
		}
		return uv;
	}

}
