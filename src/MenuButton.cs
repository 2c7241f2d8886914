/*
 * Leaves the current game on click: a client disconnects, a server disconnects and unregisters
 * from the master server, and then the named scene loads.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
	public string sceneName;
	
	public UIButton menuButton;

	void Start () {
		menuButton.onClicked += OnMenuButtonClicked;
	}
	
	void OnMenuButtonClicked(UIButton button) {
		if (Network.isClient) {
			Network.Disconnect();
		} 
		if (Network.isServer) {
			Network.Disconnect();
			MasterServer.UnregisterHost();
		}
		Application.LoadLevel(sceneName);
	}
}
