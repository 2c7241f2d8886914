/*
 * A UIElement that raises onClicked with itself each time UIElement reports a tap.
 */
using UnityEngine;
using System;

public class UIButton : UIElement {
	public event Action<UIButton> onClicked;

	protected override void OnTap() {
		if (onClicked != null)
			onClicked(this);
	}
}
