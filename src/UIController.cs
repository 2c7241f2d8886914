/*
 * Base for screen controllers whose show flag lives on the UIView of the same GameObject, which
 * UIView.Of adds when missing; UIStatesController calls the three empty hooks around each change
 * of state, so subclasses override them to react.
 */
using UnityEngine;

public class UIController : MonoBehaviour {
	public UIView view {
		get { return UIView.Of(this); }
	}

	public bool show {
		get { return view.show; }
		set { view.show = value; }
	}

	/// <summary>
	/// The topmost UIController among the parents, itself if there is none.
	/// </summary>
	public UIController rootControler {
		get {
			UIController root = this;
			for (Transform t = transform.parent; t != null; t = t.parent) {
				UIController controller = t.GetComponent<UIController>();
				if (controller != null)
					root = controller;
			}
			return root;
		}
	}

	public virtual void ViewWillAppear() {
	}

	public virtual void ViewDidAppear() {
	}

	public virtual void ViewDidDisappear() {
	}
}
