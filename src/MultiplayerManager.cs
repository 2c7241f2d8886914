/// <summary>
/// Keeps the chosen multiplayer game type in a static field, which outlives scene loads.
/// </summary>
public static class MultiplayerManager {
	public static string gameType;

	public static void SetGameType(string gameType) {
		MultiplayerManager.gameType = gameType;
	}
}
