/*
 * Fills the end-of-mission results panel from a finished mission scenario, then shows it with the
 * game paused. On a win it records the mission's status and highscore, shows medals and point
 * texts, and pushes medal and highscore totals to any leaderboards present. On a loss it clears
 * those fields. It then sets up the next button and unlocks a plane matching the medal count,
 * possibly offering it in a dialog before the panel appears. Disabling the panel unpauses the
 * game.
 */
using UnityEngine;

public class MissionStatistics : Statistics {
	public UIText title;
	public UIText points;
	public UIText bonusPoints;
	public UIText totalPoints;
	public UIText	tip;
	public UIIndicator status;
	public UIButton missionsButton;
	public UIButton replayButton;
	public UIButton nextButton;
	
	void Start() {
		replayButton.onClicked += delegate(UIButton button) {
			Game.RestartLevel();
		};
		
		missionsButton.onClicked += delegate(UIButton button) {
			Game.LoadCampaignScreen();
		};

	}
	
	bool isFocused = false;
	
	public override void Show(Scenario scenario) {
		MissionScenario missionScenario = (MissionScenario) scenario;
		
		title.text = string.Format("{0}", missionScenario.missionCompleted ? "VICTORY" : "DEFEAT");

		CampaignData campaignData = CampaignData.Find();
		// MissionLoader.mission indexes the mission just played, so status and highscore are
		// written to that entry.
		MissionData missionData = campaignData.missionData[MissionLoader.mission];
		
		if (missionScenario.missionCompleted) {
			MissionResult missionResult = missionScenario.missionResult;
		
			MissionData.Status status = missionResult.GetMissionStatus();
		
			missionData.UpdateStatus(status);
			missionData.UpdateHighscore(missionResult.GetPoints());
			
			this.status.SetState(MissionData.GetMedalCountFromStatus(status));
			
			points.text = missionResult.GetPointsText();
			bonusPoints.text = missionResult.GetBonusText();
			totalPoints.text = missionResult.GetTotalPointsText();
			tip.text = missionResult.GetTipText();
			
			MedalsLeaderboard medalsLeaderboard = MedalsLeaderboard.Find();
			
			if (medalsLeaderboard != null) {
				medalsLeaderboard.UpdateScoreIfNeed(Player.medalCount);
			}
		
			HighscoresLeaderboard highscoresLeaderboard = HighscoresLeaderboard.Find();
			
			if (highscoresLeaderboard != null) {
				highscoresLeaderboard.UpdateScoreIfNeed(campaignData.highscore);
			}
		}
		else {
			this.status.SetState(0);
			points.text = string.Empty;
			bonusPoints.text = string.Empty;
			totalPoints.text = string.Empty;
			tip.text = string.Empty;
		}
		
		// Next works only when a following mission exists and is open; otherwise the button is
		// disabled.
		if (missionData.nextMission != null && missionData.nextMission.open) {
			nextButton.onClicked += delegate(UIButton button) {
				missionData.nextMission.Load();
			};
		}
		else {
			nextButton.disable = true;
		}
		
		// Looks for a plane matching the player's medal count in state 0. A positive result is
		// switched to state 1 before being offered.
		int planeType = AirplaneData.FindPlaneWithState(Player.medalCount, 0);
		
		if (planeType > 0) {
			AirplaneData.SetPlaneState(planeType, 1);
		
			// If the player already flies that plane no dialog appears. Otherwise the panel is
			// shown only after the dialog closes, and choosing the plane makes it the player's
			// plane.
			if (Player.planeType != planeType) {
				NewPlaneDialog dialog = NewPlaneDialog.Show(planeType);

				dialog.onClosed += delegate(NewPlaneDialog newPlaneDialog, bool selected) {
					if (selected) {
						Player.planeType = planeType;
					}
			
					Show();
				};
			}
			else {
				Show();
			}
		}
		else {
			Show();
		}
		
		// The pause is cleared in OnDisable, so hiding the panel resumes play.
		Game.pause = true;
    }

	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show("Statistics");
	}

	void OnDisable() {
		Game.pause = false;
	}

	void Update() {
		// Escape must be pressed and then released while the panel shows. The press sets
		// isFocused, so a release left over from an earlier press does not return to the campaign
		// screen.
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				
				Game.LoadCampaignScreen();
			}
		}
	}
}
