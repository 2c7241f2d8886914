/*
 * Mission objective screen. Its setters forward title, description and image to child UI, Show
 * switches the root states controller to it by tag, and the start button raises onStarted with
 * this screen.
 */
using UnityEngine;

public class ObjectiveScreen : UIController {
	public event System.Action<ObjectiveScreen> onStarted;

	public static ObjectiveScreen Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return (gameObject != null) ? gameObject.GetComponent<ObjectiveScreen>() : null;
	}

	/// <summary>
	/// These properties are write-only and write straight into child UI, so titleLabel and
	/// objectiveInfo must be assigned before they are set.
	/// </summary>
	public string title { set { titleLabel.text = value; } }
	
	public string description { set { objectiveInfo.description = value; } }
	
	public Texture image { set { objectiveInfo.image = value; } }

	void Start() {
		startButton.onClicked += OnStartButtonClicked;
	}
	
	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show(TAG);
	}
	
	void OnStartButtonClicked(UIButton button) {
		// Nothing happens on click when there are no subscribers.
		if (onStarted != null) {
			onStarted(this);
		}
	}

    //----------------------------------------------------------------------
    /// @cond GENERATED_CODE

	private const string TAG = "ObjectiveScreen";
	
	public	ObjectiveInfo	objectiveInfo;
	public	UIText		    titleLabel;
	public	UIButton	    startButton;
}
