// Stand-in for the EasyTouch touch plugin's gesture argument: where and what a touch gesture touched.
using UnityEngine;

public class Gesture {
	public int fingerIndex;
	public Vector2 position;
	public Vector2 deltaPosition;
	// Seconds since the finger went down.
	public float actionTime;
	public GameObject pickObject;
	// Degrees turned since the last frame (Twist only).
	public float twistAngle;
}
