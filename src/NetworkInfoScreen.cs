/*
 * Tagged network status screen. Show switches the root states controller to it, and Searching,
 * Connecting and Loading set the message text, while Default leaves the text as it is.
 */
using UnityEngine;

public class NetworkInfoScreen : UIController {
	public static NetworkInfoScreen Find() {
		// Returns null when no object carries the tag.
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return (gameObject != null) ? gameObject.GetComponent<NetworkInfoScreen>() : null;
	}

	void Start() {
	}
	
	public void Show () {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show(TAG);
	}

    public void Searching()
    {
        message.text = "SEARCHING GAME...";
    }

    public void Connecting()
    {
        message.text = "CONNECTING TO GAME...";
    }

    public void Loading() {
        message.text = "CONNECTING TO GAME...";
    }

    public void Default() {

    }

    //----------------------------------------------------------------------
    /// @cond GENERATED_CODE
	
	private const string TAG = "NetworkInfoScreen";
	
	public	UIText	message;
}
