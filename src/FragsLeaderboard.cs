using UnityEngine;

public class FragsLeaderboard : Leaderboard {
	/// <summary>
	/// Find FragsLeaderboard in scene. Use type FragsLeaderboard for find.
	/// </summary>
	public static FragsLeaderboard Find() {
		// Returns the first active FragsLeaderboard found, or null.
		return (FragsLeaderboard) FindObjectOfType(typeof(FragsLeaderboard));
	}

	/// <summary>
	/// Add frags.
	/// </summary>
	public void AddFrags(int frags) {
		// Adds to the stored total; negative frags lower it.
		UpdateScore(score + frags);
	}
}
