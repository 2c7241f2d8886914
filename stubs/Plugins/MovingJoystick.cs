// Stand-in for the EasyTouch plugin's joystick event argument: which stick moved and where to.
using UnityEngine;

public class MovingJoystick {
	public string joystickName;
	public Vector2 joystickAxis;
	public Vector2 joystickValue;

	// 0 is straight up, 90 right, -90 left.
	public float Axis2Angle(bool inDegree) {
		float angle = Mathf.Atan2(joystickAxis.x, joystickAxis.y);
		return inDegree ? angle * Mathf.Rad2Deg : angle;
	}
}
