/*
 * Tagged loading screen shown through the root states controller. Once shown, it cycles an
 * indicator through stateCount states, one step every animationDelay seconds.
 */
using UnityEngine;

public class LoadingScreen : UIController {
	const string TAG = "LoadingScreen";
    
	public UIIndicator indicator;

	public float animationDelay = 0.25f;

	public int stateCount = 4;

	float timer;
	int state;
	bool animate;

	public static LoadingScreen Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return (gameObject != null) ? gameObject.GetComponent<LoadingScreen>() : null;
	}

	void Update() {
		if (animate) {
			// The state counter keeps growing and is wrapped with modulo, so with 4 states the
			// indicator shows 0, 1, 2, 3, 0 and so on.
			if ((timer += Time.deltaTime) > animationDelay) {
				timer = 0f;
				indicator.SetState(state++ % stateCount);
			}
		}
	}

	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		animate = true;
		indicator.SetState(state);
		controller.Show(TAG);
	}
}
