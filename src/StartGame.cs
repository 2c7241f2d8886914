/*
 * Host-game menu. The deathmatch and assault buttons store the chosen multiplayer scenario and
 * load the server scene, back returns through the root states controller, and Show opens the
 * StartGame state.
 */
using UnityEngine;

public class StartGame : UIController {
    public UIButton deathmatchButton;
	public UIButton assaultButton;
	public UIButton backButton;
	public	string	serverSceneName	= "Server";

	void Start() {
		deathmatchButton.onClicked += delegate(UIButton button) {
						// Both modes set the scenario before the scene load.
						MultiplayerScenarioLoader.SetScenario(Scenario.Multiplayer.Deathmatch);
						Application.LoadLevel(serverSceneName);	
		};

        assaultButton.onClicked += delegate(UIButton button) {
						MultiplayerScenarioLoader.SetScenario(Scenario.Multiplayer.Assault);
						Application.LoadLevel(serverSceneName);
		};
		
		backButton.onClicked += delegate(UIButton button) {
        	UIStatesController controller = rootControler as UIStatesController;

        	controller.Back();

		};
	}

    public void Show() {
        UIStatesController controller = rootControler as UIStatesController;
        controller.Show("StartGame");
	}
}
