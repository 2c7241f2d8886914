/*
 * Banks the plane locally toward an angle proportional to the movement's vertical direction. It
 * eases toward that angle each frame and resets to no rotation when enabled.
 */
using UnityEngine;

public class PlaneIdleAnimation : AObject {
	public PlaneMovementExt movement;
	
	public float	rotateAngle		= 10.0f;
	public float	rotateSpeed		= 5.0f;
	public Vector3	rotateDirection = Vector3.forward;

	float timer;
	
	void OnEnable() {
		localRotation = Quaternion.identity;
	}
	
	void Update() {
		// For example, a direction.y of 0.5 with an angle of 10 targets 5 degrees about
		// rotateDirection.
		localRotation = Quaternion.Slerp(localRotation, Quaternion.Euler(rotateDirection * movement.direction.y * rotateAngle), Time.deltaTime * rotateSpeed);
	}
}
