using UnityEngine;

public class GameLogo : UIController {
	// Seconds the logo stays on screen.
	public float duration = 2f;

	float timeLeft;

	// Shows the logo tagged tag for duration seconds.
	public static void Show(string tag) {
		GameLogo logo = GameObject.FindWithTag(tag).GetComponent<GameLogo>();
		logo.timeLeft = logo.duration;
		logo.view.show = true;
	}

	void Update() {
		if (timeLeft > 0f) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0f) {
				view.show = false;
			}
		}
	}
}
