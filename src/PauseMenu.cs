/*
 * Runs the pause menu. Showing it through the states controller pauses the game in ViewWillAppear,
 * and leaving it unpauses the game in ViewDidDisappear. Restart and missions hand off to Game,
 * while resume and Escape go Back to the previous state.
 */
using UnityEngine;

public class PauseMenu : UIController {
	private const string TAG = "PauseMenu";

	public UIButton missionsButton;
	public UIButton resumeButton;
	public UIButton restartButton;
	public UIText title;
	
	private bool isFocused;
	
	public static PauseMenu Find() {
		GameObject obj = GameObject.FindWithTag(TAG);
		return (obj != null) ? obj.GetComponent<PauseMenu>() : null;
	}
	
	void Start() {
		restartButton.onClicked += delegate(UIButton button) {
            Game.RestartLevel();
		};
		
		missionsButton.onClicked += delegate(UIButton button) {
            Game.LoadCampaignScreen();
		};
		
		resumeButton.onClicked += delegate(UIButton button) {
			Back();
		};
	}
	
	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show(TAG);
	}
	
	public void Back() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Back();
		// Re-enables the touch objects only when a LogicTouch instance exists.
		if (LogicTouch.getInstance != null){
			LogicTouch.getInstance.setEasyTouchObjecjEnable = true;
		}
	}
	
	public void SetTitle(string value) {
		title.text = value;
	}

	public override void ViewWillAppear() {
		Game.pause = true;
	}
	
	public override void ViewDidDisappear() {
		Game.pause = false;
	}

	/// <summary>
	/// Disabling the object also unpauses the game, even if ViewDidDisappear has not run.
	/// </summary>
	void OnDisable() {
		Game.pause = false;
	}
	
	void Update () {
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				Back();
			}
		}
	}
}
