/*
 * Drives the in-game HUD and exposes its controls as public fields. Menu button clicks, and an
 * Escape press-and-release while shown, both raise onMenuButtonClicked. When Common.ENABLE_JOYSTIC
 * is set, Start initializes LogicTouch on this object and hides the up and down buttons, and
 * OnDestroy disposes LogicTouch under the same flag.
 */
using UnityEngine;
using System;

public class HUD : UIController {
	private const string TAG = "HUD";

	public UIButton menuButton;
	public UIProgressBar healthBar;
	public UIProgressBar overheatBar;
	public UIRepeatButton upButton;
	public UIRepeatButton downButton;
	public UIRepeatButton fireButton;
	public UIButton bombButton;
	public UICountIndicator bombsIndicator;
	public InfoBar infoBar;
	
	public UIAnimationClip lowHealthAnimation;
	public UIAnimationClip overheatAnimation;
	
	private bool isFocused;
	
	public static HUD Find() {
		GameObject obj = GameObject.FindWithTag(TAG);
		return (obj != null) ? obj.GetComponent<HUD>() : null;
	}

	void Start () {
		menuButton.onClicked += delegate(UIButton button) {
			OnMenuButtonClicked();
		};
		if(Common.ENABLE_JOYSTIC){
			LogicTouch.getInstance.initEasyTouch(gameObject);
			
			upButton.gameObject.SetActive(false);
			downButton.gameObject.SetActive(false);
		}
	}
	
	void OnDestroy(){
		if(Common.ENABLE_JOYSTIC){
			LogicTouch.getInstance.Dispose();
		}
	}
	
	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show(TAG);
	}
	
	public void Hide() {
		// Hides the view directly instead of going through the states controller as Show does.
		view.show = false;
	}
	
	void OnMenuButtonClicked() {
		if(onMenuButtonClicked != null)
			onMenuButtonClicked(this);
	}
	
	void Update () {
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				OnMenuButtonClicked();
			}
		}
	}
	
	public event Action<HUD> onMenuButtonClicked;
}
