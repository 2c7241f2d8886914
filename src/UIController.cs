using UnityEngine;

public class UIController : MonoBehaviour {
	private UIView m_view;

	public UIView view {
		get {
			if (m_view == null) {
				m_view = GetComponent<UIView>();
				if (m_view == null)
					m_view = gameObject.AddComponent<UIView>();
			}
			return m_view;
		}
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
