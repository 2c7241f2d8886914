/*
 * A UIView keeping an on flag, which SetState only stores.
 */
using UnityEngine;

public class UISoundButtonView : UIView {
	public bool on;

	public void SetState(bool on) {
		this.on = on;
	}
}
