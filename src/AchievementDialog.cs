/*
 * Shows a timed achievement message. The static Show finds the tagged object and passes the text
 * to its AchievementDialogController if there is one, which queues messages; otherwise it sets the
 * text and shows the dialog directly. Show starts the timer and the animation. Start links the
 * timer's time-up to Hide, which stops the animation, clears show and raises onHidden.
 */
using System;
using UnityEngine;

public class AchievementDialog : UIController {
	private const string TAG = "AchievementDialog";

	public UIText label;
	public Timer timer;
	public float autoRemoveTime = 1.0f;
	public UIAnimationClip animationClip;
	
	public string text {
		set { label.text = value; }
	}
	
	public static void Show(string text) {
		GameObject obj = GameObject.FindWithTag(TAG);
		if(obj != null){
			AchievementDialogController controller = obj.GetComponent<AchievementDialogController>();
			if(controller != null){
				controller.ShowDialog(text);
			} else {
				AchievementDialog dialog = obj.GetComponent<AchievementDialog>();
				dialog.text = text;
				dialog.Show();
			}
		}
	}
	
	public void Show() {
		show = true;
		timer.SetTime(autoRemoveTime);
		if (animationClip != null) {
			animationClip.Play();
		}
	}
	
	public void Hide() {
		if (animationClip != null) {
			animationClip.Stop();
		}
		show = false;	
		if(onHidden != null)
			onHidden(this);
	}

	void Start () {
		timer.onTimeUp += delegate(Timer t) {
			Hide();
		};
	}

	public event Action<AchievementDialog> onHidden;
}
