/*
 * A UIView holding a mission button's title, medal count and locked flag, which missonButtonView
 * sets.
 */
using UnityEngine;

public class UIMissionButtonView : UIView {
	public string title;
	public int medalCount;
	public bool locked;

	public void missonButtonView(bool locked) {
		this.locked = locked;
	}
}
