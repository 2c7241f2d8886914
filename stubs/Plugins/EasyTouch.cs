// Stand-in for the EasyTouch touch plugin: turns Input's touches into tap, long tap, drag, swipe and twist events.
using UnityEngine;
using System.Collections.Generic;

public class EasyTouch : MonoBehaviour {
	public delegate void SimpleTapHandler(Gesture gesture);
	public delegate void LongTapStartHandler(Gesture gesture);
	public delegate void LongTapHandler(Gesture gesture);
	public delegate void LongTapEndHandler(Gesture gesture);
	public delegate void DragStartHandler(Gesture gesture);
	public delegate void DragHandler(Gesture gesture);
	public delegate void DragEndHandler(Gesture gesture);
	public delegate void SwipeStartHandler(Gesture gesture);
	public delegate void SwipeHandler(Gesture gesture);
	public delegate void SwipeEndHandler(Gesture gesture);
	public delegate void TwistHandler(Gesture gesture);
	public delegate void TwistEndHandler(Gesture gesture);

	public static event SimpleTapHandler On_SimpleTap;
	public static event LongTapStartHandler On_LongTapStart;
	public static event LongTapHandler On_LongTap;
	public static event LongTapEndHandler On_LongTapEnd;
	public static event DragStartHandler On_DragStart;
	public static event DragHandler On_Drag;
	public static event DragEndHandler On_DragEnd;
	public static event SwipeStartHandler On_SwipeStart;
	public static event SwipeHandler On_Swipe;
	public static event SwipeEndHandler On_SwipeEnd;
	public static event TwistHandler On_Twist;
	public static event TwistEndHandler On_TwistEnd;

	/// <summary>
	/// This stub never reads these three fields, so touches over NGUI layers still raise gestures,
	/// unlike EasyTouch, which leaves them out when this mode is on.
	/// </summary>
	public bool enabledNGuiMode;
	// Picks the collider under a touch: a touch that begins on one drags, elsewhere it swipes.
	public bool autoSelect;
	public LayerMask pickableLayers = -1;
	public List<Camera> nGUICameras = new List<Camera>();
	public LayerMask nGUILayers;

	// A finger that stays within moveTolerance pixels is a tap, or a long tap once held for longTapTime seconds.
	private const float moveTolerance = 10f;
	private const float longTapTime = 1f;

	private enum Mode { Tap, LongTap, Drag, Swipe, None }

	private class Finger {
		public Vector2 start;
		public float time;
		public GameObject pick;
		public Mode mode;
	}

	private static EasyTouch instance;
	private Dictionary<int, Finger> fingers = new Dictionary<int, Finger>();
	private Vector2 twistLine;
	private bool twisting;

	public static void SetPickableLayer(LayerMask mask) {
		if (instance) {
			instance.pickableLayers = mask;
		}
	}

	void Awake() {
		instance = this;
	}

	void Update() {
		Touch[] touches = Input.touches;
		foreach (Touch t in touches) {
			Finger f;
			if (t.phase == TouchPhase.Began || !fingers.TryGetValue(t.fingerId, out f)) {
				f = new Finger { start = t.position, pick = Pick(t.position) };
				fingers[t.fingerId] = f;
			}
			f.time += Time.unscaledDeltaTime;
			// A second finger turns a pending tap into a two-finger gesture.
			if (touches.Length > 1 && f.mode == Mode.Tap) {
				f.mode = Mode.None;
			}
			Gesture g = new Gesture();
			bool ended = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;

			if ((f.mode == Mode.Tap || f.mode == Mode.LongTap) && (t.position - f.start).magnitude > moveTolerance) {
				if (f.mode == Mode.LongTap && On_LongTapEnd != null) On_LongTapEnd(g);
				f.mode = f.pick ? Mode.Drag : Mode.Swipe;
				if (f.mode == Mode.Drag) {
					if (On_DragStart != null) On_DragStart(g);
				} else if (On_SwipeStart != null) On_SwipeStart(g);
			} else if (!ended) {
				if (f.mode == Mode.Tap && f.time >= longTapTime) {
					f.mode = Mode.LongTap;
					if (On_LongTapStart != null) On_LongTapStart(g);
				} else if (f.mode == Mode.LongTap && On_LongTap != null) On_LongTap(g);
				else if (f.mode == Mode.Drag && t.phase == TouchPhase.Moved && On_Drag != null) On_Drag(g);
				else if (f.mode == Mode.Swipe && t.phase == TouchPhase.Moved && On_Swipe != null) On_Swipe(g);
			}

			if (ended) {
				fingers.Remove(t.fingerId);
				if (f.mode == Mode.Tap && On_SimpleTap != null) On_SimpleTap(g);
				else if (f.mode == Mode.LongTap && On_LongTapEnd != null) On_LongTapEnd(g);
				else if (f.mode == Mode.Drag && On_DragEnd != null) On_DragEnd(g);
				else if (f.mode == Mode.Swipe && On_SwipeEnd != null) On_SwipeEnd(g);
			}
		}
		UpdateTwist(touches);
	}

	// Two fingers: the turn of the line between them since the last frame.
	private void UpdateTwist(Touch[] touches) {
		if (touches.Length != 2) {
			if (twisting && On_TwistEnd != null) On_TwistEnd(new Gesture());
			twisting = false;
			twistLine = Vector2.zero;
			return;
		}
		Vector2 line = touches[1].position - touches[0].position;
		if (twistLine != Vector2.zero) {
			// The angle only decides whether On_Twist fires; the Gesture carries no twist angle,
			// unlike EasyTouch's.
			float angle = Mathf.Atan2(twistLine.x * line.y - twistLine.y * line.x, Vector2.Dot(twistLine, line)) * Mathf.Rad2Deg;
			if (Mathf.Abs(angle) > 0.01f) {
				twisting = true;
				if (On_Twist != null) On_Twist(new Gesture());
			}
		}
		twistLine = line;
	}

	private GameObject Pick(Vector2 position) {
		Camera cam = Camera.main;
		RaycastHit hit;
		if (autoSelect && cam != null && Physics.Raycast(cam.ScreenPointToRay(position), out hit, Mathf.Infinity, pickableLayers)) {
			return hit.collider.gameObject;
		}
		return null;
	}
}
