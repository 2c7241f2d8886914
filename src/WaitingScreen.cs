/*
 * Waiting screen that cycles its indicator like the loading screen. Its timer advances by a fixed
 * step each frame instead of real frame time.
 */
using UnityEngine;

public class WaitingScreen : UIController {
	public float animationDelay = 0.25f;
	
	public int stateCount = 4;

	public static WaitingScreen Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return (gameObject != null) ? gameObject.GetComponent<WaitingScreen>() : null;
	}
	
	float deltaTime = 0.033333333f;
	
	void Update() {
		if (animate) {
			// With a step of about 1/30 s and a 0.25 s delay, the indicator advances every 8th
			// frame whatever the real frame rate.
			if ((timer += deltaTime) > animationDelay) {
				timer = 0f;
				indicator.SetState(state++ % stateCount);
			}
		}
	}

	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		animate = true;
		// state is wrapped here too, so reopening resumes where the cycle stopped.
		indicator.SetState(state % stateCount);
		controller.Show(TAG);
	}
	
	public void Close() {
		UIStatesController controller = rootControler as UIStatesController;
		// The animation stops before the controller goes back.
		animate = false;
		controller.Back();
	}
	
    //----------------------------------------------------------------------
    /// @cond GENERATED_CODE
	
	const string TAG = "WaitingScreen";

	public	UIIndicator	indicator;
	
	float timer;
	int state;
	bool animate = false;
}
