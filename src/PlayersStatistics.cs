/*
 * Keeps a score table for players, starting with the local player added in Awake. From Start it
 * listens for frag bonuses, adds each one to the matching player's score and then raises
 * onUpdated.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayersStatistics : MonoBehaviour {
	[Serializable]
	public class PlayerInfo {
		public int id;
		public string nickname;
		public int score;
	}

	public List<PlayerInfo> players = new List<PlayerInfo>();

	public event Action<PlayersStatistics> onUpdated;

	void Awake() {
		PlayerInfo local = new PlayerInfo();
		local.id = Player.id;
		local.nickname = Player.nickname;
		players.Add(local);
	}

	void Start() {
		FragsController fragsController = FragsController.Find();
		if (fragsController != null) {
			fragsController.onAddedFragBonus += OnAddedFragBonus;
		}
	}

	void OnAddedFragBonus(int ownerID, FragsController.FragType fragType, int points) {
		PlayerInfo owner = players.Find(delegate(PlayerInfo info) { return info.id == ownerID; });
		// Frags by an id not in the list are ignored and raise no update.
		if (owner != null) {
			owner.score += points;
			if (onUpdated != null) {
				onUpdated(this);
			}
		}
	}
}
