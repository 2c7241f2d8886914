/*
 * Swings the object's normal back and forth between two directions tilted rotateAngle degrees each
 * way about the x axis from its starting normal.
 */
using UnityEngine;

public class PingPongRotateAnimation : AObject {
	Vector3 vectorStart;
	Vector3 vectorEnd;
	
	public float rotateAngle = 15;
	public float rotateSpeed = 1;
	
	void Start() {
		vectorStart = Quaternion.Euler(Vector3.right * rotateAngle) * normal;
		vectorEnd = Quaternion.Euler(Vector3.left * rotateAngle) * normal;
	}
	
	void Update() {
		// PingPong maps time into 0..1 and back, so at speed 1 a full swing there and back takes
		// two seconds.
		normal = Vector3.Slerp(vectorStart, vectorEnd, Mathf.PingPong(Time.time * rotateSpeed, 1));
	}
}
