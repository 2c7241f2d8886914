// Stand-in for the EasyTouch plugin's virtual joystick: a stick in a screen zone moved by Input's touches.
using UnityEngine;
using System;

public class EasyJoystick : MonoBehaviour {
	public enum DynamicArea { FullScreen, Left, Right, Top, Bottom }
	public enum JoystickAnchor { None, UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	// Direct and Include would drive transforms; only the event kinds raise the static events.
	public enum InteractionType { Direct, Include, EventNotification, DirectAndEvent }

	public static event Action<MovingJoystick> On_JoystickMoveStart;
	public static event Action<MovingJoystick> On_JoystickMove;
	public static event Action<MovingJoystick> On_JoystickMoveEnd;
	public static event Action<MovingJoystick> On_JoystickTap;
	public static event Action<MovingJoystick> On_JoystickDoubleTap;

	public InteractionType Interaction;
	public bool enable = true;
	public bool isActivated = true;
	public bool enableXaxis = true;
	public bool enableYaxis = true;
	public Vector2 speed = new Vector2(1, 1);
	// A dynamic stick is centred where a touch begins inside area; a fixed one sits at its anchor plus offset.
	public bool DynamicJoystick;
	public DynamicArea area;
	public JoystickAnchor JoyAnchor = JoystickAnchor.LowerLeft;
	public Vector2 JoystickPositionOffset;
	public bool showZone = true;
	public Texture areaTexture;
	public Texture touchTexture;
	public Texture deadTexture;
	public float ZoneRadius = 100;
	public float TouchSize = 30;

	public Vector2 JoystickAxis { get; private set; }
	public Vector2 JoystickValue { get { return new Vector2(JoystickAxis.x * speed.x, JoystickAxis.y * speed.y); } }

	// A touch that stays within moveTolerance pixels and is shorter than tapTime is a tap; two within tapTime a double tap.
	private const float tapTime = 0.3f;
	private const float moveTolerance = 10f;

	private int finger = -1;
	private Vector2 centre;
	private Vector2 start;
	private bool moved;
	private float clock;
	private float touchStart;
	private float lastTap = float.NegativeInfinity;

	void Update() {
		clock += Time.unscaledDeltaTime;
		if (!enable || !isActivated) {
			finger = -1;
			JoystickAxis = Vector2.zero;
			return;
		}
		bool held = false;
		foreach (Touch t in Input.touches) {
			if (finger < 0 && t.phase == TouchPhase.Began && Takes(t.position)) {
				finger = t.fingerId;
				start = t.position;
				centre = DynamicJoystick ? t.position : AnchorCentre();
				moved = false;
				touchStart = clock;
			}
			if (t.fingerId != finger) {
				continue;
			}
			held = true;
			if (!moved && (t.position - start).magnitude > moveTolerance) {
				moved = true;
				SetAxis(t.position);
				Raise(On_JoystickMoveStart);
			} else if (moved) {
				SetAxis(t.position);
			}
			if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
				Release();
			} else if (moved) {
				Raise(On_JoystickMove);
			}
		}
		// A finger that vanished without an Ended phase lets go too.
		if (finger >= 0 && !held) {
			Release();
		}
	}

	private void Release() {
		finger = -1;
		if (moved) {
			JoystickAxis = Vector2.zero;
			Raise(On_JoystickMoveEnd);
		} else if (clock - touchStart < tapTime) {
			if (clock - lastTap < tapTime) {
				lastTap = float.NegativeInfinity;
				Raise(On_JoystickDoubleTap);
			} else {
				lastTap = clock;
				Raise(On_JoystickTap);
			}
		}
	}

	private void SetAxis(Vector2 position) {
		Vector2 d = (position - centre) / ZoneRadius;
		JoystickAxis = new Vector2(enableXaxis ? Mathf.Clamp(d.x, -1, 1) : 0, enableYaxis ? Mathf.Clamp(d.y, -1, 1) : 0);
	}

	private bool Takes(Vector2 p) {
		if (!DynamicJoystick) {
			return (p - AnchorCentre()).magnitude <= ZoneRadius;
		}
		switch (area) {
			case DynamicArea.Left: return p.x < Screen.width / 2f;
			case DynamicArea.Right: return p.x >= Screen.width / 2f;
			case DynamicArea.Top: return p.y >= Screen.height / 2f;
			case DynamicArea.Bottom: return p.y < Screen.height / 2f;
			default: return true;
		}
	}

	// Screen pixels, origin lower left; anchors run upper to lower rows, left to right.
	private Vector2 AnchorCentre() {
		if (JoyAnchor == JoystickAnchor.None) {
			return JoystickPositionOffset;
		}
		int col = ((int)JoyAnchor - 1) % 3;
		int row = ((int)JoyAnchor - 1) / 3;
		float x = col == 0 ? ZoneRadius : col == 1 ? Screen.width / 2f : Screen.width - ZoneRadius;
		float y = row == 0 ? Screen.height - ZoneRadius : row == 1 ? Screen.height / 2f : ZoneRadius;
		return new Vector2(x, y) + JoystickPositionOffset;
	}

	private void Raise(Action<MovingJoystick> e) {
		if (e != null && Interaction >= InteractionType.EventNotification) {
			e(new MovingJoystick { joystickName = name, joystickAxis = JoystickAxis, joystickValue = JoystickValue });
		}
	}
}
