/*
 * Respawn screen whose button raises onSpawnClicked. Show asks the root states controller for the
 * Spawn state, while Hide only switches the view off.
 */
using UnityEngine;

public class SpawnScreen : UIController {
	public event System.Action onSpawnClicked;

	public static SpawnScreen Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return (gameObject != null) ? gameObject.GetComponent<SpawnScreen>() : null;
	}
	
	void Start() {
		spawnButton.onClicked += SpawnButtonClicked;
	}

	void SpawnButtonClicked(UIButton button) {
		if (onSpawnClicked != null) {
			onSpawnClicked();
		}
	}

	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		// The screen is shown by the name Spawn, while TAG is used only by Find.
		controller.Show("Spawn");
	}
	
	public void Hide() {
		view.show = false;
	}
	
    //----------------------------------------------------------------------
    /// @cond GENERATED_CODE

	const string TAG = "SpawnScreen";
	
	public UIButton spawnButton;
}
