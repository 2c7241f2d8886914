using UnityEngine;

public class UIView : MonoBehaviour {
	public bool show = true;
	public Texture texture;
	public bool blinking;

	/// <summary>
	/// On screen: the object is active and this view and every view above it show.
	/// </summary>
	public bool visible {
		get {
			if (!gameObject.activeInHierarchy)
				return false;
			for (Transform t = transform; t != null; t = t.parent) {
				UIView view = t.GetComponent<UIView>();
				if (view != null && !view.show)
					return false;
			}
			return true;
		}
	}

	// Callers switch the view's renderer on and off (PlayerPlaneSelector).
	void Awake() {
		if (renderer == null)
			gameObject.AddComponent<MeshRenderer>();
	}

	/// <summary>
	/// The UIView on the component's object, added when there is none.
	/// </summary>
	public static UIView Of(Component component) {
		UIView view = component.GetComponent<UIView>();
		return view != null ? view : component.gameObject.AddComponent<UIView>();
	}

	public void Blink(bool value) {
		blinking = value;
	}
}
