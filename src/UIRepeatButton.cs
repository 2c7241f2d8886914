using UnityEngine;
using System;

/// <summary>
/// Raises onClicked every frame while a touch that began on it is held.
/// </summary>
public class UIRepeatButton : UIElement {
	public event Action<UIRepeatButton> onClicked;

	void Update() {
		if (pressed && onClicked != null)
			onClicked(this);
	}
}
