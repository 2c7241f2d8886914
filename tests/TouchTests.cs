/*
 * Drives touch input by queuing Unity Touch values, one per engine step, and checks the stick, tap
 * and pause behaviour and the rules of TouchManager. On attaches handlers by reflection to static
 * delegate fields on types named under GameEvents.Events in the game assembly. This lets the tests
 * watch events without naming those types. The stick tests press at (69, 149), the stick centre,
 * then drag upward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UtilsTouch;
using Xunit;

public class TouchTests : GameTest
{
	static void On(string type, string name, Delegate handler)
	{
		// A wrong type or field name makes GetType or GetField return null, and then this line or
		// the next one throws.
		var f = typeof(Boot).Assembly.GetType("GameEvents.Events." + type).GetField(name);
		// Delegate.Combine keeps any handlers already stored in the field and adds this one after
		// them.
		f.SetValue(null, Delegate.Combine((Delegate)f.GetValue(null), handler));
	}

	// The stick's centre: anchor LowerLeft (109, 109) plus offset (-40, 40); ZoneRadius 109.
	static void Touch(float x, float y, TouchPhase phase, int frames = 1)
	{
		// Each frame queues a new touch and runs one step, so a Moved touch held for 30 frames
		// gives the stick time to settle.
		for (int i = 0; i < frames; i++)
		{
			Input.QueueTouches(new Touch { position = new Vector2(x, y), phase = phase });
			Engine.Step();
		}
	}

	[Fact]
	public void MissionStickTiltsPlaneTapClicksPauseTogglesLeavingDisposes()
	{
		StartGame();
		Commands.Run("click campaignButton");
		Commands.Run("click Mission1");
		Commands.Run("click startButton");
		List<float> moves = new List<float>(), ends = new List<float>();
		int clicks = 0;
		On("common", "OnStickMove", (Action<float>)moves.Add);
		On("common", "OnStickMoveEnd", (Action<float>)ends.Add);
		On("scene", "OnClickInScene", (Action<Gesture>)(g => clicks++));
		Airplane plane = Player.Find().plane;
		// The centre is (109 - 40, 109 + 40) = (69, 149). Dragging up by 54.5 is 54.5 / 109 = 0.5
		// of ZoneRadius, which is the last move value.
		Touch(69, 149, TouchPhase.Began);
		Touch(69, 203.5f, TouchPhase.Moved, 30);
		Assert.Equal(0.5f, moves[moves.Count - 1], 3);
		// At half deflection the plane's z rotation is about 5 degrees.
		Assert.InRange(plane.transform.localRotation.eulerAngles.z, 4.9f, 5.01f);
		Assert.Contains("PlayerPlane: tilt 5", Commands.Report());
		Touch(69, 203.5f, TouchPhase.Ended);
		// Releasing the touch raises exactly one move end, with value 0.
		Assert.Equal(new[] { 0f }, ends);
		Assert.Contains("PlayerPlane: tilt 0", Commands.Run("wait 3"));
		Touch(600, 240, TouchPhase.Began);
		Touch(600, 240, TouchPhase.Ended);
		Assert.Equal(1, clicks);
		TouchManager touch = TouchManager.getInstance;
		Commands.Run("click menuButton");
		// The pause menu turns the touch object off and resume turns it back on. Leaving to the
		// Menu scene destroys it, and getInstance then returns a new manager.
		Assert.False(touch.eashTouchObject.activeSelf);
		Commands.Run("click resumeButton");
		Assert.True(touch.eashTouchObject.activeSelf);
		Commands.Run("click menuButton");
		Assert.Contains("scene: Menu", Commands.Run("click missionsButton"));
		Assert.True(touch.eashTouchObject == null);
		Assert.NotSame(touch, TouchManager.getInstance);
	}

	[Fact]
	public void TouchManagerRefusalsSingleInitAndJoystickNameFilter()
	{
		TouchManager touch = TouchManager.getInstance;
		// CreateJoystick before Initialize throws. Calling Initialize twice with the same owner
		// does not throw.
		Assert.Throws<InvalidOperationException>(() => touch.CreateJoystick("a"));
		GameObject owner = new GameObject("Owner");
		touch.Initialize(owner);
		touch.Initialize(owner);
		// An empty name throws. A repeated name returns null and logs a warning.
		Assert.Throws<InvalidOperationException>(() => touch.CreateJoystick(""));
		Joystick a = touch.CreateJoystick("a"), b = touch.CreateJoystick("b");
		Assert.Null(touch.CreateJoystick("a"));
		Assert.Contains("Warning: Cannot create 2 joysticks with the same name:a", log);
		Assert.Same(a, touch.getJoyStick("a"));
		Assert.Null(touch.getJoyStick("c"));
		int taps = 0, movesA = 0, movesB = 0;
		touch.OnSimpleTap += g => taps++;
		a.OnJoystickMove += (d, axis, v) => movesA++;
		b.OnJoystickMove += (d, axis, v) => movesB++;
		// With b disabled, only a counts the drag to (69, 200). The touch at (600, 240), away from
		// the stick, counts as one tap.
		b.Enable = false;
		Touch(600, 240, TouchPhase.Began);
		Touch(600, 240, TouchPhase.Ended);
		Touch(69, 149, TouchPhase.Began);
		Touch(69, 200, TouchPhase.Moved);
		Touch(69, 200, TouchPhase.Ended);
		Assert.Equal(1, taps);
		Assert.Equal(1, movesA);
		Assert.Equal(0, movesB);
	}
}
