/*
 * Plays Mission1 through the command interface and checks how the mission ends. Load opens the
 * campaign, picks Mission1 and counts onFinished calls in finishedCount, and Play also presses
 * start. Die and Win then wait 4 s for the end screens. Most tests assert that the mission
 * finishes exactly once across death, revival, shop, time limit and pause paths. The last three
 * tests drive MissionData, MissionResult and Target directly, without a scene.
 */
using System;
using UnityEngine;
using UtilsTouch;
using Xunit;

public class MissionTests : GameTest
{
	/// <summary>
	/// Fresh for each test because xUnit creates a new instance per test. It lets tests prove
	/// onFinished fires only once.
	/// </summary>
	int finishedCount;

	static string Run(params string[] commands)
	{
		string report = "";
		// Runs the commands in order and returns only the last report.
		foreach (string c in commands) report = Commands.Run(c);
		return report;
	}

	static MissionScenario Scenario() { return (MissionScenario)UnityEngine.Object.FindObjectOfType(typeof(MissionScenario)); }

	MissionScenario Load()
	{
		StartGame();
		Run("click campaignButton", "click Mission1");
		MissionScenario s = Scenario();
		s.onFinished += delegate { finishedCount++; };
		return s;
	}

	MissionScenario Play()
	{
		MissionScenario s = Load();
		Run("click startButton");
		return s;
	}

	/// <summary>
	/// The 1000 damage makes sure the plane dies, and the 4 s wait outlasts the end-of-mission
	/// delay.
	/// </summary>
	static string Die() { Run("hit PlayerPlane 1000"); return Run("wait 4"); }

	static string Win() { Run("hit Target1 100", "hit Target2 100"); return Run("wait 4"); }

	static bool TouchOn() { return TouchManager.getInstance.eashTouchObject.activeSelf; }

	[Fact]
	public void StartUnpausesTimerAndSpawnsPlane()
	{
		MissionScenario s = Load();
		// Until start is pressed, the timer is paused and no player plane exists.
		Assert.True(s.scenarioTimer.pause);
		Assert.Null(Player.Find().plane);
		string r = Run("click startButton");
		Assert.Contains("state: HUD", r);
		Assert.False(s.scenarioTimer.pause);
		Assert.NotNull(Player.Find().plane);
		Assert.True(s.missionStarded);
	}

	[Fact]
	public void VictorySavesResultAndOpensNextMission()
	{
		Play();
		string r = Win();
		Assert.Contains("state: Statistics", r);
		Assert.Contains("title: VICTORY", r);
		// In this mission 250 points earns Silver (state 2), and Gold needs 300, hence the "50
		// points to Gold" tip.
		Assert.Contains("status: state 2", r);
		Assert.Contains("totalPoints: 250", r);
		Assert.Contains("tip: 50 points to Gold", r);
		MissionData[] m = CampaignData.Find().missionData;
		Assert.Equal(MissionData.Status.Silver, m[0].status);
		Assert.Equal(250, m[0].highscore);
		Assert.True(m[1].open);
		// The medals leaderboard receives 2 for the Silver result, and the highscore leaderboard
		// the 250 points.
		Assert.Contains("Leaderboart <leaderboard.medals> updated : 2", log);
		Assert.Contains("Leaderboart <leaderboard.highscores> updated : 250", log);
		Assert.Equal(1, finishedCount);
		Assert.Contains("titleLabel: Mission 2", Run("click nextButton", "wait 1"));
		Assert.Equal(1, MissionLoader.mission);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void DeathAndVictoryInOneDelayEndInVictory(bool deathFirst)
	{
		MissionScenario s = Play();
		Run("hit Target1 100");
		// The plane dies and the last target falls within the same end delay, in either order.
		// Victory wins, no revival dialog appears, and the game time is frozen at the timer's
		// value.
		if (deathFirst) Run("hit PlayerPlane 1000", "hit Target2 100");
		else Run("hit Target2 100", "hit PlayerPlane 1000");
		string r = Run("wait 4");
		Assert.Contains("title: VICTORY", r);
		Assert.DoesNotContain("state: ConfirmDialog", r);
		Assert.True(s.scenarioTimer.pause);
		Assert.Equal(s.scenarioTimer.value, Game.time, 3);
		Assert.Equal(1, finishedCount);
	}

	[Fact]
	public void VictoryOffersNewlyAffordablePlane()
	{
		// One stored medal plus this win's 2 makes 3, which makes Falcon affordable, so the
		// new-plane dialog shows first.
		PlayerPrefs.SetInt(MissionData.Key(5, "status"), 1);
		Play();
		string r = Win();
		Assert.Contains("state: NewPlaneDialog", r);
		Assert.Contains("title: Falcon", r);
		Assert.Contains("state: Statistics", Run("click selectButton"));
		Assert.Equal(1, Player.planeType);
	}

	[Fact]
	public void RevivalSpendsOneAndMissionGoesOn()
	{
		Common.SetResurrectionNum(2);
		MissionScenario s = Play();
		Airplane first = Player.Find().plane;
		string r = Die();
		Assert.Contains("state: ConfirmDialog", r);
		Assert.Contains("dialogText: 您已死亡是否复活", r);
		// On the revival prompt, the cancel button is the one that revives. It uses one of the 2
		// revivals, spawns a new plane and restores the time scale.
		Assert.Contains("state: HUD", Run("click cancelButton"));
		Assert.Equal(1, Common.GetResurrectionNum());
		Assert.NotSame(first, Player.Find().plane);
		Assert.Equal(1f, Time.timeScale);
		Win();
		Assert.True(s.missionCompleted);
		Assert.Equal(1, finishedCount);
	}

	[Fact]
	public void UnpaidShopKeepsOpenAndClosingEndsMission()
	{
		Play();
		Die();
		// With no revivals, the prompt sends the player to the shop. A failed purchase keeps the
		// shop open without ending the mission. Closing the shop ends it as a defeat, and no frags
		// achievement update is logged.
		Assert.Contains("dialogText: 您的复活道具不足请购买。", Run("click cancelButton"));
		Assert.Contains("state: ShopScreen", Run("click cancelButton"));
		string r = Run("click buyButton");
		Assert.Contains("state: ShopScreen", r);
		Assert.Contains("message: 购买失败", r);
		Assert.Equal(0, finishedCount);
		r = Run("click closeButton");
		Assert.Contains("title: DEFEAT", r);
		Assert.DoesNotContain(log, line => line.Contains("achievement.frags"));
		Assert.Contains("state: Statistics", r);
		Assert.Equal(1, finishedCount);
	}

	[Fact]
	public void PaidShopAddsRevivalsAndRevives()
	{
		MissionScenario s = Play();
		Die();
		Run("click cancelButton", "click cancelButton");
		// The next purchase is answered as paid, and the test expects 4 revivals left after buying
		// and reviving.
		HuaweiBillingLogic.AnswerNextPurchasePaid();
		Assert.Contains("state: HUD", Run("click buyButton"));
		Assert.Equal(4, Common.GetResurrectionNum());
		Assert.False(Player.Find().plane.armorRate <= 0);
		Assert.False(s.scenarioTimer.pause);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, finishedCount);
	}

	[Fact]
	public void DecliningFinishesOnce()
	{
		Common.SetResurrectionNum(1);
		MissionScenario s = Play();
		Die();
		// The only revival is used. On the second death, confirm declines, which ends the mission
		// once and logs one game time update.
		Run("click cancelButton", "wait 2");
		Die();
		string r = Run("click confirmButton");
		Assert.Contains("title: DEFEAT", r);
		Assert.Equal(1, finishedCount);
		Assert.Equal(s.scenarioTimer.value, Game.time, 3);
		Assert.Single(log.FindAll(l => l.StartsWith("Achievement <achievement.gametime>")));
		// Resuming the engine and waiting reaches Statistics without a second finish.
		Engine.Pause(false);
		Assert.Contains("state: Statistics", Run("wait 4"));
		Assert.Equal(1, finishedCount);
	}

	[Fact]
	public void CancellingBuyPromptFinishesOnce()
	{
		MissionScenario s = Play();
		Die();
		Run("click cancelButton");
		Assert.Contains("title: DEFEAT", Run("click confirmButton", "wait 4"));
		Assert.Equal(1, finishedCount);
		Assert.Equal(s.scenarioTimer.value, Game.time, 3);
		// Declining through the buy prompt does not complete achievement 3.
		Assert.False(AchievementsController.Find().achievements[3].completed);
	}

	[Fact]
	public void TimeLimitFailsMission()
	{
		// With a 2 s limit and one target left standing, the mission times out into a
		// ConfirmDialog. The defeat leaves the status at None.
		Load().mission.timeLimit = 2;
		Run("click startButton", "hit Target1 100");
		Assert.Contains("state: ConfirmDialog", Run("wait 6"));
		Assert.Contains("title: DEFEAT", Run("click confirmButton"));
		Assert.Equal(MissionData.Status.None, CampaignData.Find().missionData[0].status);
	}

	[Fact]
	public void StatisticsEscapeGoesToCampaignAndReplayRestarts()
	{
		Play();
		Win();
		Assert.Contains("state: ObjectiveScreen", Run("click replayButton", "wait 1"));
		Run("click startButton");
		Assert.Contains("state: NewPlaneDialog", Win());
		Assert.Contains("state: Statistics", Run("click cancelButton"));
		// Cancelling the new-plane dialog keeps plane 0. Escape on Statistics goes back to the
		// menu's campaign screen.
		Assert.Equal(0, Player.planeType);
		string r = Run("key Escape", "wait 1");
		Assert.Contains("scene: Menu", r);
		Assert.Contains("state: Campaign", r);
	}

	[Fact]
	public void PauseMenuPausesAndResumes()
	{
		Load();
		// Resuming the engine here must not change the screen. Pausing and resuming during the HUD
		// opens the pause menu at time scale 0.
		Engine.Pause(false);
		Assert.Contains("state: ObjectiveScreen", Commands.Report());
		Run("click startButton");
		Assert.Contains("state: PauseMenu", Run("click menuButton"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(TouchOn());
		Assert.Contains("state: HUD", Run("click resumeButton"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(TouchOn());
		Assert.Contains("state: PauseMenu", Run("key Escape"));
		Assert.Contains("state: HUD", Run("key Escape"));
		Engine.Pause(true);
		Assert.Contains("state: HUD", Commands.Report());
		Engine.Pause(false);
		Assert.Contains("state: PauseMenu", Commands.Report());
		Assert.Equal(0f, Time.timeScale);
		// Restart brings the time scale back to 1. missionsButton leaves the mission for the
		// campaign menu.
		Assert.Contains("state: ObjectiveScreen", Run("click restartButton", "wait 1"));
		Assert.Equal(1f, Time.timeScale);
		Run("click startButton", "click menuButton", "click missionsButton");
		string r = Run("wait 1");
		Assert.Contains("scene: Menu", r);
		Assert.Contains("state: Campaign", r);
	}

	[Fact]
	public void MissionDataKeepsBestAndOpensNext()
	{
		MissionData a = new MissionData { index = 3 }, b = new MissionData { index = 4 };
		a.nextMission = b;
		// A None result does not open the next mission. A worse later status and a lower highscore
		// do not replace the best ones.
		a.UpdateStatus(MissionData.Status.None);
		Assert.False(b.open);
		a.UpdateStatus(MissionData.Status.Gold);
		a.UpdateStatus(MissionData.Status.Bronze);
		Assert.Equal(MissionData.Status.Gold, a.status);
		Assert.True(b.open);
		a.UpdateHighscore(300);
		a.UpdateHighscore(100);
		Assert.Equal(300, a.highscore);
	}

	[Fact]
	public void MissionResultThresholdsAndTips()
	{
		GameObject go = new GameObject("R");
		go.tag = "FragsController";
		FragsController fc = go.AddComponent<FragsController>();
		MissionResult r = go.AddComponent<MissionResult>();
		r.MissionStarted();
		Action<MissionData.Status, string> check = (status, tip) => {
			Assert.Equal(status, r.GetMissionStatus());
			Assert.Equal(tip, r.GetTipText());
		};
		// Worked thresholds: ground frags are worth 50 and ship frags 150, and player 1's frags
		// are ignored. Bronze starts at 100, Silver at 250 and Gold at 400; 50+50+150+150 = 400.
		// Frags after MissionFinished do not count.
		check(MissionData.Status.None, "100 points to Bronze");
		fc.AddFrag(1, FragsController.FragType.Ship);
		fc.AddFrag(0, FragsController.FragType.Ground);
		check(MissionData.Status.None, "50 points to Bronze");
		fc.AddFrag(0, FragsController.FragType.Ground);
		check(MissionData.Status.Bronze, "150 points to Silver");
		fc.AddFrag(0, FragsController.FragType.Ship);
		check(MissionData.Status.Silver, "150 points to Gold");
		fc.AddFrag(0, FragsController.FragType.Ship);
		check(MissionData.Status.Gold, "");
		r.MissionFinished();
		fc.AddFrag(0, FragsController.FragType.Ship);
		Assert.Equal("400", r.GetTotalPointsText());
	}

	[Fact]
	public void TargetDestroyedOnce()
	{
		GameObject go = new GameObject("F");
		go.tag = "FragsController";
		int frags = 0, destroyed = 0;
		go.AddComponent<FragsController>().onAddedFragBonus += (o, t, p) => frags++;
		Target t1 = new GameObject("T").AddComponent<Target>();
		t1.onDestroyed += t => destroyed++;
		// Two hits of 60 destroy the target. The third hit fires neither onDestroyed nor another
		// frag bonus, and the object stays inactive.
		t1.Hit(new Damage(0, 60), Vector3.zero);
		Assert.Equal(0, destroyed);
		t1.Hit(new Damage(0, 60), Vector3.zero);
		t1.Hit(new Damage(0, 60), Vector3.zero);
		Assert.Equal(1, destroyed);
		Assert.Equal(1, frags);
		Assert.False(t1.gameObject.activeSelf);
	}
}
