/*
 * Gives static access to the local player's stored profile, its nickname and chosen plane type in
 * PlayerPrefs, and its medal total gathered from campaign and achievements. A scene instance,
 * found by tag, follows a spawner through SetSpawner and keeps the last spawned unit as its plane,
 * showing the HUD each time.
 */
using UnityEngine;
using System;

public class Player : MonoBehaviour {
	private const string TAG = "Player";
	private const string NICKNAME_KEY = "Player.nickname";
	private const string PLANE_TYPE_KEY = "Player.planeType";

	public static event Action<int> onMedalCountUpdated;

	// The local player.
	public static int id {
		// Fixed at 0; frag owners equal to this count as the local player.
		get { return 0; }
	}

	public static string nickname {
		// The stored nickname, or a fixed default when none was saved.
		get { return PlayerPrefs.GetString(NICKNAME_KEY, "玩家"); }
		set { PlayerPrefs.SetString(NICKNAME_KEY, value); }
	}

	public static int planeType {
		get { return PlayerPrefs.GetInt(PLANE_TYPE_KEY, 0); }
		set { PlayerPrefs.SetInt(PLANE_TYPE_KEY, value); }
	}

	// Campaign medals plus completed achievements, each counted only when found.
	public static int medalCount {
		get {
			int count = 0;
			CampaignData campaignData = CampaignData.Find();
			if (campaignData != null) {
				count += campaignData.GetMedalCount(0, campaignData.missionCount);
			}
			AchievementsController achievementsController = AchievementsController.Find();
			if (achievementsController != null) {
				count += achievementsController.medalCount;
			}
			return count;
		}
	}

	public static void UpdateMedalCount() {
		if (onMedalCountUpdated != null) {
			onMedalCountUpdated(medalCount);
		}
	}

	public static Player Find() {
		GameObject obj = GameObject.FindWithTag(TAG);
		return (obj != null) ? obj.GetComponent<Player>() : null;
	}

	// The plane the spawner last made for this player.
	public Airplane plane { get; private set; }

	public void SetSpawner(PlayerSpawner spawner) {
		spawner.onUnitSpawned += OnUnitSpawned;
	}

	void OnUnitSpawned(Target unit) {
		// Null when the spawned unit is not an Airplane.
		plane = unit as Airplane;
		HUD hud = HUD.Find();
		if (hud != null) {
			hud.Show();
		}
	}
}
