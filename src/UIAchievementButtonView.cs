/*
 * View state for an achievement button: SetComplete marks it done with a title and icon, and
 * SetProgress marks it not done with a progress value.
 */
using UnityEngine;

public class UIAchievementButtonView : UIView {
	public bool completed;
	public string title;
	public int icon;
	public float progress;

	public void SetComplete(string title, int icon) {
		completed = true;
		this.title = title;
		this.icon = icon;
	}

	public void SetProgress(float progress) {
		completed = false;
		this.progress = progress;
	}
}
