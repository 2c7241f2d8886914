/*
 * Shows a tagged dialog with a message through its root state controller and asks the achievements
 * controller, when found, to display highscores. Clicking the close button goes back one state.
 */
using UnityEngine;

public class RankDialog : UIController {
	private const string TAG = "RankDialog";

	public UIText dialogText;
	public UIButton closeButton;

	// Shows the dialog with text and asks the platform to show its highscores.
	public static RankDialog Show(string text) {
		RankDialog dialog = GameObject.FindWithTag(TAG).GetComponent<RankDialog>();
		dialog.dialogText.text = text;
		// Show expects the root controller to be a UIStatesController.
		UIStatesController controller = dialog.rootControler as UIStatesController;
		controller.Show(TAG);

		AchievementsController achievementsController = AchievementsController.Find();
		if (achievementsController != null) {
			achievementsController.ShowHighscores();
		}
		return dialog;
	}

	void Start() {
		closeButton.onClicked += delegate(UIButton button) {
			UIStatesController controller = rootControler as UIStatesController;
			controller.Back();
		};
	}
}
