/*
 * Gathers the scene's achievements and leaderboards, subscribes once in Start to their update
 * events and forwards each event, along with show and reset requests, to an optional listener.
 * Every forward is skipped when listener is null, so the controller works without one. The object
 * is kept across scene loads, so those subscriptions stay attached to the same achievement and
 * leaderboard objects for the whole session.
 */
using UnityEngine;

public class AchievementsController : MonoBehaviour {
	private const string TAG = "AchievementsController";

	/// <summary>
	/// Achievement array.
	/// </summary>
	public Achievement[] achievements;

	/// <summary>
	/// Leaderboard array.
	/// </summary>
	public Leaderboard[] leaderboards;

	/// <summary>
	/// Listener.
	/// </summary>
	public AchievementsControllerListener listener;

	/// <summary>
	/// Achievements count with completed state.
	/// </summary>
	public int medalCount {
		get {
			int count = 0;
			// Recomputed on every read from each achievement's stored progress, so a completed
			// flag read through PlayerPrefs counts immediately; e.g. three of five achievements at
			// progress 1 gives 3.
			foreach (Achievement achievement in achievements) {
				if (achievement.completed) {
					count ++;
				}
			}
			return count;
		}
	}

	/// <summary>
	/// Find AchievementsController in scene. Use tag "AchievementsController" for find.
	/// </summary>
	public static AchievementsController Find() {
		// The scene object must carry the tag equal to TAG; null is returned when no tagged object
		// exists or it lacks this component.
		GameObject obj = GameObject.FindWithTag(TAG);
		if (obj != null) {
			return obj.GetComponent<AchievementsController>();
		}
		return null;
	}

	private void Awake() {
		DontDestroyOnLoad(this);
	}

	void Start() {
		// Both arrays must be filled before Start runs, and a null entry in either would throw
		// here; objects added later are never subscribed.
		foreach (Achievement achievement in achievements) {
			achievement.onProgressUpdated += OnAchievementProgressUpdated;
		}

		foreach (Leaderboard leaderboard in leaderboards) {
			leaderboard.onScoreUpdated += OnLeaderboardScoreUpdated;
		}
	}

	/// <summary>
	/// Show platform achievements.
	/// </summary>
	public void ShowAchievements() {
		if (listener != null) {
			listener.ShowAchievements();
		}
	}

	/// <summary>
	/// Show platform highscores.
	/// </summary>
	public void ShowHighscores() {
		if (listener != null) {
			listener.ShowHighscores();
		}
	}

	private void OnLeaderboardScoreUpdated(Leaderboard leaderboard) {
		if (listener != null) {
			listener.LeaderboartUpdated(leaderboard);
		}
	}

	private void OnAchievementProgressUpdated(Achievement achievement) {
		if (listener != null) {
			listener.AchievementUpdated(achievement);
		}
	}

	[ContextMenu("Reset Achievements")]
	public void ResetAchievements() {
		// Achievement.Reset deletes the stored key directly, so no onProgressUpdated event fires
		// and the listener learns of the reset only through its own ResetAchievements call.
		foreach (Achievement achievement in achievements) {
			achievement.Reset();
		}
		if (listener != null) {
			listener.ResetAchievements();
		}
	}
	
	[ContextMenu("Reset Leaderboards")]
	public void ResetLeaderboards() {
		// Unlike ResetAchievements, no listener call follows, and Leaderboard.Reset raises no
		// onScoreUpdated.
		foreach (Leaderboard leaderboard in leaderboards) {
			leaderboard.Reset();
		}
	}
}

/// <summary>
/// Achievements listener.
/// </summary>
public abstract class AchievementsControllerListener : MonoBehaviour {
	public abstract void ShowAchievements();
	public abstract void ShowHighscores();
	public abstract void AchievementUpdated(Achievement achievement);
	public abstract void LeaderboartUpdated(Leaderboard leaderboard);
	public abstract void ResetAchievements();
}
