/// <summary>
/// Holds the index of the chosen campaign mission, which MissionData.Load sets before its scene
/// loads.
/// </summary>
public static class MissionLoader {
	public static int mission;
}
