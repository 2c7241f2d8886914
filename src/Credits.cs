/*
 * Finds the Credits controller by type and shows it by switching the root states controller to its
 * Credits state.
 */
using UnityEngine;

public class Credits : UIController {
	public UIButton exitButton;

	public static Credits Find() {
		return GameObject.FindObjectOfType(typeof(Credits)) as Credits;
	}

	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show("Credits");
	}
}
