/*
 * Drives the menu and multiplayer scenes through text commands and checks the returned report text
 * and static fields: scenario choice, the mode buttons and the players statistics screen. Each
 * test calls StartGame first. Commands.Run returns a report in which the assertions look for scene
 * and state names. MultiplayerScenarioLoader.multiplayerScenario and MultiplayerManager.gameType
 * are static, so tests reset them before acting.
 */
using UnityEngine;
using Xunit;

public class MultiplayerTests : GameTest
{
	/// <summary>
	/// Short alias for Commands.Run, whose return value is the report text after the command.
	/// </summary>
	static string R(string c) { return Commands.Run(c); }

	[Fact]
	public void ChoosingAScenarioStoresItAndLoadsMultiplayer()
	{
		StartGame();
		// Reset to null so the later check shows that clicking Scenario2 is what set it to
		// assault.
		MultiplayerManager.gameType = null;
		Assert.Contains("Scenario2: Assault", R("click multiplayerButton"));
		Assert.Contains("scene: Multiplayer", R("click Scenario2"));
		Assert.Equal(1, MultiplayerScenarioLoader.multiplayerScenario);
		Assert.Equal("assault", MultiplayerManager.gameType);
	}

	[Fact]
	public void StartGameStoresModeLoadsServerBackGoesBackMenuButtonLeaves()
	{
		StartGame();
		// Set to 0 first so the 1 checked after the assault click can only come from that click.
		MultiplayerScenarioLoader.multiplayerScenario = 0;
		Assert.Contains("state: StartGame", LoadScene("Multiplayer"));
		Assert.Contains("scene: Server", R("click assaultButton"));
		Assert.Equal(1, MultiplayerScenarioLoader.multiplayerScenario);
		Assert.Contains("scene: Menu", R("click menuButton"));
		// Leaving through menuButton from this state must not have written Network.Disconnect to
		// the log.
		Assert.DoesNotContain("Network.Disconnect", log);
		LoadScene("Multiplayer");
		Assert.Contains("scene: Server", R("click deathmatchButton"));
		Assert.Equal(0, MultiplayerScenarioLoader.multiplayerScenario);
		LoadScene("Multiplayer");
		// TeamSelection is shown before StartGame, so the back button is expected to return to
		// TeamSelection.
		Find<UIStatesController>().Show("TeamSelection");
		Find<StartGame>().Show();
		Assert.Contains("state: TeamSelection", R("click StartGame/backButton"));
	}

	[Fact]
	public void PlayersStatisticsSortsHighlightsFollowsFragsAndPicksLayer()
	{
		StartGame();
		Application.LoadLevel("Multiplayer");
		Engine.Step();
		// The FragsController object is made and tagged by the test, and one engine step runs
		// before the screen is queried.
		GameObject go = new GameObject("Frags");
		go.tag = "FragsController";
		FragsController frags = go.AddComponent<FragsController>();
		Engine.Step();
		PlayersStatisticsScreen screen = Find<PlayersStatisticsScreen>();
		Find<PlayersStatistics>().players.Add(new PlayersStatistics.PlayerInfo { id = 5, nickname = "Bob", score = 120 });
		frags.AddFrag(Player.id, FragsController.FragType.Ground);
		// After one ground frag Bob's 120 still leads, so the local player is the highlighted row
		// at index 1 and rows 2 and 3 are disabled.
		Assert.Equal("Bob", screen.playerList[0].nickname);
		Assert.False(screen.playerList[0].higlight);
		Assert.True(screen.playerList[1].higlight);
		Assert.True(screen.playerList[2].disable && screen.playerList[3].disable);
		frags.AddFrag(Player.id, FragsController.FragType.Ship);
		screen.Show(PlayersStatisticsScreen.State.Info);
		string r = Commands.Run("wait 0.1");
		Assert.Contains("state: PlayersStatisticsScreen", r);
		// After the ship frag the local row shows 200 and sorts above Bob; only two rows are
		// reported.
		Assert.Contains("player1: 玩家 200 (you)\nplayer2: Bob 120\n", r);
		Assert.DoesNotContain("player3", r);
		Assert.True(!screen.states[0].show && screen.states[1].show && !screen.states[2].show);
		screen.Show(PlayersStatisticsScreen.State.Continue);
		Assert.True(!screen.states[1].show && screen.states[2].show);
		screen.Show(PlayersStatisticsScreen.State.Info);
		Assert.Contains("state: StartGame", R("key Escape"));
	}
}
