/*
 * Lists the configured multiplayer scenarios on a paged button grid and loads the clicked one.
 * Each entry carries its name, game type, scenario and lock flag.
 */
using UnityEngine;

public class MultiplayerScreen : PageDataProvider {
	[System.Serializable]
	public class MultiplayerScenario {
		public string name;
		public string gameType;
		public Scenario.Multiplayer scenario;
		public bool locked;
		
		public void Load() {
			// The scenario and game type are stored first, then the Multiplayer level loads.
			MultiplayerScenarioLoader.SetScenario(scenario);
			MultiplayerManager.SetGameType(gameType);
			
			Game.LoadLevel("Multiplayer");
		}
	}
	
	public PageController pageController;
	public MultiplayerScenario[] scenarios;
	
	void Start() {
		pageController.onElementClicked += OnElementClicked;
	}
	
	void OnElementClicked(PageController pageController, int index) {
		scenarios[index].Load();
	}

	public override int GetElementCount() {
		return scenarios.Length;
	}
	
	public override void SetElementWithIndex(UIElement element, int index) {
		UIButton button = (UIButton) element;
		
		if (index < scenarios.Length) {
			MultiplayerScenario scenario = scenarios[index];
		
			UIMultiplayerButtonView buttonView = (UIMultiplayerButtonView)button.view;
		
			button.show = true;
			// Locked scenarios stay visible but disabled, and slots past the array end are hidden.
			button.disable = scenario.locked;
			buttonView.title = scenario.name;
			
		}
		else {
			button.show = false;
		}
	}

	public void Show() {
		pageController.Show();
	}

}
