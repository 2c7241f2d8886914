/*
 * Tutorial overlay that switches its view on and selects a slide by index, or switches the view
 * off. It sets the view directly rather than going through the states controller.
 */
using UnityEngine;

public class TutorialScreen : UIController {
	public static TutorialScreen Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		// Returns null when no object carries the tag.
		return (gameObject != null) ? gameObject.GetComponent<TutorialScreen>() : null;
	}
	
	public void Show(int slide) {
		view.show = true;
		// The slide index goes straight to the indicator as its state.
		slides.SetState(slide);
	}
	
	public void Hide() {
		view.show = false;
	}

    //----------------------------------------------------------------------
    /// @cond GENERATED_CODE
	
	private const string TAG = "TutorialScreen";
	
	public	UIIndicator			slides;
	public 	UIAnimationClip	    buttonUpAnimation;
	public 	UIAnimationClip	    buttonDownAnimation;
	public 	UIAnimationClip	    buttonFireAnimation;
	public 	UIAnimationClip	    buttonBombAnimation;
	public	UIAnimationClip		buttonFirePlaneAnimation;
}
