/*
 * Purchase dialog shown by tag through the root states controller, using a slide control for its
 * pages. Appearing resets the slide to the info page, and the upgrade button moves to the
 * connecting page. Cancel, close and Escape raise onCanceled, continue raises onContinue, and
 * Close goes back through the controller.
 */
using UnityEngine;

public class PurchaseScreen : UIController {
	public event System.Action<PurchaseScreen> onPurchased;
	public event System.Action<PurchaseScreen> onContinue;
	public event System.Action<PurchaseScreen> onCanceled;
	
	public static PurchaseScreen Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return (gameObject != null) ? gameObject.GetComponent<PurchaseScreen>() : null;
	}
	
	void Start() {
		upgradeButton.onClicked += OnUpgradeButtonClicked;
		cancelButton.onClicked += OnCancelButtonClicked;
		// Close shares the cancel handler, so both raise onCanceled.
		closeButton.onClicked += OnCancelButtonClicked;
		continueButton.onClicked += OnContinueButtonClicked;
	}
	
	void OnContinueButtonClicked(UIButton button) {
		if (onContinue != null) {
			onContinue(this);
		}
	}

	void OnCancelButtonClicked(UIButton button) {
		if (onCanceled != null) {
			onCanceled(this);
		}
	}
	
	void OnUpgradeButtonClicked(UIButton button) {
		// Only the visible page changes here.
		slider.SetSlide(PAGE_CONNECTING);
	}
	
	public override void ViewWillAppear() {
		slider.SetSlide(PAGE_INFO);
	}
	
	public void Show(string productID) {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show(TAG);
		
		this.productID = productID;
	}
	
	public void Close() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Back();
	}
	
	void Update() {
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
		
			// A release counts only after a press seen while shown, and it is handled the same as
			// cancel.
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				
				if (onCanceled != null) {
					onCanceled(this);
				}				
			}
		}
	}

	//----------------------------------------------------------------------
    /// @cond GENERATED_CODE
	
	const int PAGE_INFO = 0;
	const int PAGE_CONNECTING = 1;
	const int PAGE_THANKS = 2;
	const int PAGE_FAILED = 3;
	
	const string TAG = "PurchaseScreen";
	
	bool isFocused = false;
	
	public	UIButton	            cancelButton;
	public	UIButton	            upgradeButton;
	public	UIButton            	closeButton;
	public	UIButton                continueButton;
	public	UISlide                 slider;
	
	string productID = string.Empty;

	/// @endcond
}
