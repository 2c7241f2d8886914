/*
 * One frame's touch as UIEventSystem builds it, with the ray from Camera.main.
 */
using UnityEngine;

public class UITouch {
	public int fingerId;
	public Vector2 position;
	public TouchPhase phase;
	public Ray ray;
}
