/*
 * Scores the player's run of a mission and turns it into a medal status. Between MissionStarted
 * and MissionFinished it adds the points of each frag credited to the local player. At the end the
 * total is those points plus an armor bonus, compared against the bronze, silver and gold
 * thresholds.
 */
using UnityEngine;

public class MissionResult : MonoBehaviour, MissionListener {
	public int bonusPerArmor = 1;
	public int bronzePoints = 100;
	public int silverPoints = 250;
	public int goldPoints = 400;

	int points;
	FragsController fragsController;

	// Counting stops in MissionFinished, when the mission is completed or ends in defeat.
	public void MissionStarted() {
		fragsController = FragsController.Find();
		if (fragsController != null) {
			fragsController.onAddedFragBonus += OnAddedFragBonus;
		}
	}

	public void MissionFinished() {
		if (fragsController != null) {
			fragsController.onAddedFragBonus -= OnAddedFragBonus;
			fragsController = null;
		}
	}

	void OnAddedFragBonus(int ownerID, FragsController.FragType fragType, int points) {
		if (ownerID == Player.id) {
			this.points += points;
		}
	}

	int GetBonus() {
		Player player = Player.Find();
		Airplane plane = (player != null) ? player.plane : null;
		if (plane == null) {
			return 0;
		}
		// Remaining health times the per-armor bonus: health 200 at rate 0.5 gives 100, times 1 is
		// 100 points. The product is truncated to an int before multiplying.
		return (int) (plane.armor.health * plane.armorRate) * bonusPerArmor;
	}

	public int GetPoints() {
		return points + GetBonus();
	}

	public MissionData.Status GetMissionStatus() {
		int total = GetPoints();
		// Checked from the highest threshold down, so with the defaults 420 points gives Gold, 300
		// Silver, 150 Bronze and 90 None.
		if (total >= goldPoints) {
			return MissionData.Status.Gold;
		}
		if (total >= silverPoints) {
			return MissionData.Status.Silver;
		}
		return (total >= bronzePoints) ? MissionData.Status.Bronze : MissionData.Status.None;
	}

	public string GetPointsText() {
		return points.ToString();
	}

	public string GetBonusText() {
		return GetBonus().ToString();
	}

	public string GetTotalPointsText() {
		return GetPoints().ToString();
	}

	public string GetTipText() {
		int total = GetPoints();
		switch (GetMissionStatus()) {
		case MissionData.Status.None:
			return string.Format("{0} points to Bronze", bronzePoints - total);
		case MissionData.Status.Bronze:
			return string.Format("{0} points to Silver", silverPoints - total);
		case MissionData.Status.Silver:
			return string.Format("{0} points to Gold", goldPoints - total);
		default:
			return string.Empty;
		}
	}
}
