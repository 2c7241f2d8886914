/*
 * Shows a line of text that can be flashed: SetHighlight sets the highlight color, and FixedUpdate
 * fades it back to the default color over the given number of seconds.
 */
using UnityEngine;

public class InfoBar : UIController {
	private const string TAG = "InfoBar";

	public UIView iconView;
	public UIText textLabel;

	public Color defaultColor;
	public Color highlightColor;

	public string text {
		set { textLabel.text = value; }
	}


	private float timer;
	private float time;

	void FixedUpdate() {
		if (timer > 0.0f) {
			timer -= Time.deltaTime;
			
			// For example, with time 2 and timer 1, t is 0.5, halfway between the colors.
			// Color.Lerp clamps t, so when the timer overshoots past zero the color ends at
			// defaultColor.
			textLabel.color = Color.Lerp(highlightColor, defaultColor, 1.0f - timer / time);
		}
	}

	public static InfoBar Find() {
		GameObject obj = GameObject.FindWithTag(TAG);
		return (obj != null) ? obj.GetComponent<InfoBar>() : null;
	}

	public void Clear() {
		text = string.Empty;
	}

	public void SetHighlight(float deltaTime) {
		time = deltaTime;
		timer = deltaTime;
		textLabel.color = highlightColor;
	}
}
