/*
 * Shows a medal count using the format text; for example, 3 out of 10 gives "3/10". The count
 * setter uses maxCount, while SetCount takes the maximum as an argument.
 */
using UnityEngine;

public class MedalsInfo : UIContainer {
	
	public UIText label;
	public UIView icon;
	public string format = "{0}/{1}";
	public int maxCount = 1;
	
	public int count {
		set { label.text = string.Format(format, value, maxCount); }
	}
	
	public void SetCount(int value, int maxValue) {
		label.text = string.Format(format, value, maxValue);
	}
}
