/*
 * Turns stick events into a vertical direction vector. It subscribes only while enabled, so a
 * disabled plane ignores the stick.
 */
using UnityEngine;
using GameEvents.Events;

public class PlaneMovementExt : MonoBehaviour {
	/// <summary>
	/// y follows the stick; 0 when it is released.
	/// </summary>
	public Vector3 direction { get; private set; }

	void OnEnable() {
		common.OnStickMove += OnStickMove;
		common.OnStickMoveEnd += OnStickMoveEnd;
	}

	void OnDisable() {
		common.OnStickMove -= OnStickMove;
		common.OnStickMoveEnd -= OnStickMoveEnd;
	}

	void OnStickMove(float y) {
		direction = new Vector3(0, y, 0);
	}

	void OnStickMoveEnd(float y) {
		// The final y is ignored; releasing the stick stops movement.
		direction = Vector3.zero;
	}
}
