using UnityEngine;

/// <summary>
/// Base of the touchable widgets: a touch that begins on it and ends on it is a tap.
/// </summary>
public class UIElement : MonoBehaviour, UIEventListener {
	public bool disable;
	protected bool pressed;

	public int order { get; set; }

	public UIView view {
		get { return UIView.Of(this); }
	}

	public bool show {
		get { return view.show; }
		set { view.show = value; }
	}

	void OnEnable() {
		UIEventSystem.instance.AddListener(this);
	}

	void OnDisable() {
		// During a scene unload the event system may already be gone.
		if (UIEventSystem.current != null)
			UIEventSystem.current.RemoveListener(this);
	}

	public bool Contains(Ray ray) {
		RaycastHit hit;
		return !disable && view.visible && collider.Raycast(ray, out hit, Mathf.Infinity);
	}

	public virtual bool SetEvent(UITouch touch) {
		if (touch.phase == TouchPhase.Began) {
			pressed = true;
		} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
			bool tapped = pressed && touch.phase == TouchPhase.Ended && Contains(touch.ray);
			pressed = false;
			if (tapped)
				OnTap();
		}
		return true;
	}

	protected virtual void OnTap() {
	}
}
