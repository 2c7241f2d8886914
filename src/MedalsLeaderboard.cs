/*
 * Locates the scene's medals leaderboard by component type rather than by tag.
 */
using UnityEngine;

public class MedalsLeaderboard : Leaderboard {
	public static MedalsLeaderboard Find() {
		return (MedalsLeaderboard) FindObjectOfType(typeof(MedalsLeaderboard));
	}
}
