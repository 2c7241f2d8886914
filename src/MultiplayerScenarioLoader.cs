/// <summary>
/// The multiplayer scenario to load, as an int (Scenario.Multiplayer's value).
/// </summary>
public static class MultiplayerScenarioLoader {
	public static int multiplayerScenario;

	public static void SetScenario(Scenario.Multiplayer scenario) {
		multiplayerScenario = (int) scenario;
	}
}
