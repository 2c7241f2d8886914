/*
 * A UIElement that raises onTap with itself on each tap UIElement reports.
 */
using UnityEngine;
using System;

public class UITapZone : UIElement {
	public event Action<UITapZone> onTap;

	protected override void OnTap() {
		if (onTap != null)
			onTap(this);
	}
}
