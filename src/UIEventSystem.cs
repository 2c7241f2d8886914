using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The scene's touch dispatcher: a new touch goes to the listener with the highest order that
/// contains it, and its later phases go to that same listener.
/// </summary>
public class UIEventSystem : MonoBehaviour, UIEventSource {
	public static UIEventSystem current;

	private List<UIEventListener> listeners = new List<UIEventListener>();
	private Dictionary<int, UIEventListener> owners = new Dictionary<int, UIEventListener>();

	/// <summary>
	/// The scene's instance, made on first use; a new one replaces one destroyed by a scene load.
	/// </summary>
	public static UIEventSystem instance {
		get {
			if (current == null)
				current = FindObjectOfType<UIEventSystem>();
			if (current == null)
				current = new GameObject("UIEventSystem").AddComponent<UIEventSystem>();
			return current;
		}
	}

	public void AddListener(UIEventListener listener) {
		listeners.Add(listener);
	}

	public void RemoveListener(UIEventListener listener) {
		listeners.Remove(listener);
	}

	void Update() {
		foreach (Touch t in Input.touches) {
			UITouch touch = new UITouch();
			touch.fingerId = t.fingerId;
			touch.position = t.position;
			touch.phase = t.phase;
			touch.ray = Camera.main.ScreenPointToRay(t.position);

			UIEventListener owner;
			if (t.phase == TouchPhase.Began) {
				owners.Remove(t.fingerId);
				foreach (UIEventListener listener in listeners.OrderByDescending(l => l.order).ToArray()) {
					if (listener.Contains(touch.ray) && listener.SetEvent(touch)) {
						owners[t.fingerId] = listener;
						break;
					}
				}
			} else if (owners.TryGetValue(t.fingerId, out owner)) {
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
					owners.Remove(t.fingerId);
				owner.SetEvent(touch);
			}
		}
	}
}
