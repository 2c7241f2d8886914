/*
 * Lazily created singleton that connects the touch library to the game's event hubs. initEasyTouch
 * must run first: it initializes the touch manager on an owner object, creates the move stick, and
 * subscribes to its moves and to simple taps. Those are then forwarded as the stick's y value and
 * as scene clicks. Dispose tears down the manager and drops the instance, so the next access
 * builds a fresh one.
 */
using UnityEngine;
using UtilsTouch;
using GameEvents.Events;

/// <summary>
/// Game-side touch input: the move stick and taps in the scene, passed on to GameEvents.
/// </summary>
public class LogicTouch {
	private const string STICK_NAME = "MoveStick";

	private static LogicTouch instance;

	public static LogicTouch getInstance {
		get {
			if (instance == null) {
				instance = new LogicTouch();
			}
			return instance;
		}
	}

	public bool setEasyTouchObjecjEnable {
		set {
			// There is no touch object until initEasyTouch ran.
			GameObject obj = TouchManager.getInstance.eashTouchObject;
			if (obj != null) {
				obj.SetActive(value);
			}
		}
	}

	public void initEasyTouch(GameObject owner) {
		TouchManager touchManager = TouchManager.getInstance;
		touchManager.Initialize(owner);

		Joystick stick = touchManager.CreateJoystick(STICK_NAME);
		stick.OnJoystickMove += OnJoystickMove;
		stick.OnJoystickMoveEnd += OnJoystickMoveEnd;
		touchManager.OnSimpleTap += OnSimpleTap;
	}

	public void Dispose() {
		TouchManager.getInstance.Destroy();
		instance = null;
	}

	void OnJoystickMove(float degree, Vector2 axis, Vector2 value) {
		if (common.OnStickMove != null) {
			common.OnStickMove(axis.y);
		}
	}

	void OnJoystickMoveEnd(float degree, Vector2 axis, Vector2 value) {
		if (common.OnStickMoveEnd != null) {
			common.OnStickMoveEnd(axis.y);
		}
	}

	void OnSimpleTap(Gesture gesture) {
		if (scene.OnClickInScene != null) {
			scene.OnClickInScene(gesture);
		}
	}
}
