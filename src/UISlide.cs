/*
 * SetSlide hands its index to UIIndicator.SetState, so only that child stays active.
 */
using UnityEngine;

public class UISlide : UIIndicator {
	public void SetSlide(int index) {
		SetState(index);
	}
}
