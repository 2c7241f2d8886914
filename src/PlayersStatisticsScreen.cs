/*
 * Multiplayer scoreboard screen with layered states, raising leave, start, back and continue
 * events from its buttons. Show records a state, then either refreshes the visible layer or asks
 * the root states controller to show the screen. The player list follows a statistics source. Each
 * update copies its players, sorts them by descending score and fills the fixed rows, disabling
 * the unused rows and highlighting the local player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayersStatisticsScreen : UIController {
	public enum State {
		Start,
		Info,
		Continue,
	};
	
	public event System.Action<PlayersStatisticsScreen> onLeaveClicked;
	public event System.Action<PlayersStatisticsScreen> onStartClicked;
	public event System.Action<PlayersStatisticsScreen> onBackClicked;
	public event System.Action<PlayersStatisticsScreen> onContinueClicked;

	public string title { set { titleLabel.text = value; } }

	public static PlayersStatisticsScreen Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return (gameObject != null) ? gameObject.GetComponent<PlayersStatisticsScreen>() : null;
	}
	
	void Start() {
		leaveButton0.onClicked += OnSurrenderButtonClicked;
		leaveButton1.onClicked += OnSurrenderButtonClicked;
		backButton.onClicked += OnBackButtonClicked;
		startButton.onClicked += OnStartButtonClicked;
		continueButton.onClicked += OnContinueButtonClicked;
	}

    //----------------------------------------------------------------------
    /// @cond GENERATED_CODE
	
	class PlayerInfoComparer : Comparer<PlayersStatistics.PlayerInfo> {
		public PlayerInfoComparer() {
		}

		/// <summary>
		/// Higher scores come first: 30 against 10 returns -1, so 30 sorts ahead. Equal scores
		/// compare as 0, and their order after the sort is not fixed.
		/// </summary>
		public override int Compare(PlayersStatistics.PlayerInfo a, PlayersStatistics.PlayerInfo b) {
	        int x = a.score;
	        int y = b.score;

	        return x == y ? 0 : (x < y) ? 1 : -1;
		}
	}
	
	const string TAG = "PlayersStatisticsScreen";
	
	/// <summary>
	/// Set on an Escape press while shown, so only a later release acts.
	/// </summary>
	bool isFocused = false;
	
	public	UIPlayerStatus[]playerList;
	public	UILayer[]		states;
	public  UIText          titleLabel;
	public	UIButton        continueButton;
	public	UIButton        leaveButton0;
	public	UIButton        leaveButton1;
	public	UIButton        backButton;
	public	UIButton        startButton;
	/// <summary>
	/// Indexes the states array, so each layer must sit at the position of its enum value: Start,
	/// Info, Continue.
	/// </summary>
	public  State           state = State.Start;
	
	void Update() {
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				
				// Escape goes back only from the Info state; in the other states the release is
				// ignored.
				if (state == State.Info) {
					Back();
				}
			}
		}
	}
	
	void OnContinueButtonClicked(UIButton button) {
		if (onContinueClicked != null) {
			onContinueClicked(this);
		}
	}

	void OnStartButtonClicked(UIButton button) {
		if (onStartClicked != null) {
			onStartClicked(this);
		}
	}
	
	void OnBackButtonClicked(UIButton button) {
		if (onBackClicked != null) {
			onBackClicked(this);
		}
	}

	void OnSurrenderButtonClicked(UIButton button) {
		if (onLeaveClicked != null) {
			onLeaveClicked(this);
		}
	}

	/// <summary>
	/// Shows only the layer whose index equals the current state and hides the rest.
	/// </summary>
	public override void ViewDidAppear() {
		for (int i = 0; i < states.Length; ++i) {
			states[i].show = (i == (int)state);
		}
	}
	
	public void Show(State state) {
		this.state = state;

		// If the screen is already visible, only the layers are switched; otherwise the controller
		// shows it by tag.
		if (show) {
			ViewDidAppear();	
		}
		else {
			UIStatesController controller = rootControler as UIStatesController;
			controller.Show(TAG);
		}
	}

	public void Back() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Back();
	}

	public void SetPlayerStatistics(PlayersStatistics playersStatistics) {
		// The handler is removed first, so a repeated call keeps a single one.
		playersStatistics.onUpdated -= OnPlayersStatisticsUpdated;
		playersStatistics.onUpdated += OnPlayersStatisticsUpdated;
		UpdatePlayerList(playersStatistics.players);
	}
	
	void OnPlayersStatisticsUpdated(PlayersStatistics playersStatistics) {
		UpdatePlayerList(playersStatistics.players);
	}

	void UpdatePlayerList(List<PlayersStatistics.PlayerInfo> list) {
		// Sorting a copy leaves the source list's order untouched.
		List<PlayersStatistics.PlayerInfo> newList = new List<PlayersStatistics.PlayerInfo>(list);
		
		newList.Sort(new PlayerInfoComparer());
		
		// Rows beyond the player count are disabled, and players beyond the row count are not
		// shown.
		for (int i = 0; i < playerList.Length; ++i) {
			UIPlayerStatus item = playerList[i];
			
			if (i < newList.Count) {
				item.disable = false;
				item.nickname = newList[i].nickname;
				item.score = newList[i].score;
				// The row whose id matches the local player's id is highlighted.
				item.higlight = (newList[i].id == Player.id);
			}
			else {
				item.disable = true;
			}
		}
	}
}
