/*
 * Tests the menu scene by running text commands and reading the report, where a "state:" line
 * names the open screen. The tests cover boot, screen navigation, the escape dialog, campaign
 * paging and medals, the first-run guide, the plane selector, profile editing and the profile
 * reset. A plain string command goes to a screen's button, and a "Screen/button" path picks a
 * button whose name appears on several screens. Static settings that GameTest does not clear are
 * restored in a finally block.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Counts Apply calls so the test can check that Boot applies each listed patch exactly once.
	/// </summary>
	class RecordPatch : Patch { public int applied; public override void Apply() { applied++; } }

	static string R(string c) { return Commands.Run(c); }
	static MissionData[] Missions() { return CampaignData.Find().missionData; }

	[Fact]
	public void BootSetsSoundAppliesPatchesOpensRangesAndLoadsMenu()
	{
		// Saved because GameTest only clears static delegates and fields whose type is their own
		// class, not these values.
		bool opened = Common.GAME_LEVLE_OPEND;
		int[] limits = Common.PLAYER_LEVEL_LIMIT;
		try
		{
			Common.GAME_LEVLE_OPEND = true;
			Common.PLAYER_LEVEL_LIMIT = new int[] { 1, 3, 5, 7 };
			PlayerProfileEditor.sound = false;
			Game.sound = true;
			Scenes.Start();
			RecordPatch patch = new GameObject("patch").AddComponent<RecordPatch>();
			// The patch list is replaced after Scenes.Start but before any frame runs, so Boot
			// reads its patches on a later frame.
			Find<Boot>().patches = new Patch[] { patch };
			Engine.Run(1f);
			Assert.Contains("scene: Menu", Commands.Report());
			Assert.Equal(1, patch.applied);
			// Boot copies the profile's sound setting into Game.sound.
			Assert.False(Game.sound);
			// With the level limit list {1,3,5,7}, the test expects missions 0 to 6 open and 7 to
			// 8 locked.
			for (int i = 0; i < 9; i++) Assert.Equal(i < 7, Missions()[i].open);
		}
		finally
		{
			Common.GAME_LEVLE_OPEND = opened;
			Common.PLAYER_LEVEL_LIMIT = limits;
		}
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScreens()
	{
		StartGame();
		Assert.Contains("state: Campaign", R("click campaignButton"));
		Assert.Contains("state: MainMenu", R("click Campaign/backButton"));
		Assert.Contains("state: MultiplayerList", R("click multiplayerButton"));
		R("click MultiplayerList/backButton");
		Assert.Contains("state: Achievements", R("click achievementButton"));
		R("click Achievements/backButton");
		Assert.Contains("state: ShopScreen", R("click m_shopButton"));
		R("click ShopScreen/closeButton");
		string r = R("click gameCenterButton");
		Assert.Contains("state: RankDialog", r);
		Assert.Contains("ShowHighscores", r);
		R("click RankDialog/closeButton");
		Assert.Contains("state: ConfirmDialog", R("click m_aboutButton"));
		Assert.Contains("state: MainMenu", R("click ConfirmDialog/confirmButton"));
		R("click moreGamesButton");
		Assert.Contains("http://mm.10086.cn", Application.openedURLs);
	}

	[Fact]
	public void MultiplayerButtonFollowsLan()
	{
		// Without internet the multiplayer button starts disabled. "lan on" enables it, and
		// clicking it while disabled leaves the main menu open.
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.Contains("multiplayerButton: disabled", StartGame());
		Assert.DoesNotContain("multiplayerButton: disabled", R("lan on"));
		Assert.Contains("multiplayerButton: disabled", R("lan off"));
		Assert.Contains("state: MainMenu", R("click multiplayerButton"));
	}

	[Fact]
	public void EscapeQuitsOnlyOnTheQuitChoice()
	{
		StartGame();
		// The escape dialog reverses the buttons: confirm returns to the menu and cancel quits.
		// The about dialog uses the same ConfirmDialog, but its cancel does not quit.
		string r = R("key Escape");
		Assert.Contains("state: ConfirmDialog", r);
		Assert.Contains("cancelButtonTip: 确定", r);
		Assert.Contains("state: MainMenu", R("click ConfirmDialog/confirmButton"));
		R("click m_aboutButton");
		R("click ConfirmDialog/cancelButton");
		Assert.False(Application.quitRequested);
		R("key Escape");
		R("click ConfirmDialog/cancelButton");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void CampaignAtStartAndLogoOnceBlinkUntilAMissionIsCompleted()
	{
		// The flag is used up on start. The logo shows once and is gone after 2 s and after a menu
		// reload. The campaign button blinks until any mission earns a medal.
		MainMenu.showCampaignAtStart = true;
		string r = StartGame();
		Assert.Contains("state: Campaign", r);
		Assert.Contains("logoText", r);
		Assert.False(MainMenu.showCampaignAtStart);
		Assert.DoesNotContain("logoText", R("wait 2"));
		Assert.Contains("campaignButton: blinking", R("click Campaign/backButton"));
		r = LoadScene("Menu");
		Assert.Contains("state: MainMenu", r);
		Assert.DoesNotContain("logoText", r);
		Missions()[0].UpdateStatus(MissionData.Status.Bronze);
		Assert.DoesNotContain("blinking", LoadScene("Menu"));
	}

	[Fact]
	public void PlaneTapZoneOpensCampaignUnlessPlaneLocked()
	{
		StartGame();
		Assert.Contains("state: Campaign", R("click planeTapZone"));
		R("click Campaign/backButton");
		R("click PlaneSelector/rightButton");
		// After the selector moves to a locked plane, the tap zone no longer opens the campaign.
		Assert.Contains("state: MainMenu", R("click planeTapZone"));
	}

	[Fact]
	public void CampaignPagesMedalsAndMissionLoading()
	{
		StartGame();
		// Pages hold 6 missions with 3 medals each, hence 18. Gold (3) on mission 1 shows on page
		// 1, Silver (2) on mission 8 shows on page 2. Page 4 holds only missions 19 and 20, so its
		// total is 0/6.
		Missions()[0].UpdateStatus(MissionData.Status.Gold);
		Missions()[7].UpdateStatus(MissionData.Status.Silver);
		string r = R("click campaignButton");
		Assert.Contains("pageIndicator: page 1/4", r);
		Assert.Contains("medalsLabel: 3/18", r);
		Assert.Contains("Mission2: mission 2, medals 0", r);
		r = R("click Campaign/rightButton");
		Assert.Contains("page 2/4", r);
		Assert.Contains("medalsLabel: 2/18", r);
		R("click Campaign/rightButton");
		r = R("click Campaign/rightButton");
		Assert.Contains("Mission2: mission 20, locked", r);
		Assert.DoesNotContain("Mission3:", r);
		Assert.Contains("medalsLabel: 0/6", r);
		for (int i = 0; i < 3; i++) R("click Campaign/leftButton");
		// Mission 3 is still locked because only mission 1 is finished, so clicking it stays in
		// the menu.
		Assert.Contains("scene: Menu", R("click Mission3"));
		// Set to -1 so that the later assertion proves the click stored the zero-based index 1.
		MissionLoader.mission = -1;
		Assert.Contains("scene: Mission", R("click Mission2"));
		Assert.Equal(1, MissionLoader.mission);
	}

	static GameObject Guide()
	{
		while (Application.loadedLevelName != "Menu") Engine.Step();
		Engine.Run(1f);
		return Find<CampaignScreen>().transform.Find("SkyTonightGuide").gameObject;
	}

	[Fact]
	public void CampaignGuideShowsOnFirstPageUntilAMissionIsChosen()
	{
		Scenes.Start();
		// The guide shows on the campaign's first page until a mission has been chosen once, and
		// is hidden on other pages.
		GameObject g = Guide();
		Assert.True(g.activeSelf);
		R("click campaignButton");
		R("click Campaign/rightButton");
		Assert.False(g.activeSelf);
		R("click Campaign/leftButton");
		Assert.True(g.activeSelf);
		Assert.Contains("scene: Mission", R("click Mission1"));
		Application.LoadLevel("Menu");
		g = Guide();
		R("click campaignButton");
		Assert.False(g.activeSelf);
	}

	[Fact]
	public void PageControllerCountsBoundsStoredPageAndBack()
	{
		StartGame();
		PageController c = Find<CampaignScreen>().pageController;
		R("click campaignButton");
		Assert.Equal(4, c.pageCount);
		Assert.False(c.leftButton.show);
		Assert.True(c.rightButton.show);
		c.SetPage(3);
		Assert.True(c.leftButton.show);
		Assert.False(c.rightButton.show);
		c.SetPage(4);
		// A page beyond the last is clamped to index 3. The chosen page is kept after leaving the
		// screen.
		Assert.Equal(3, c.pageIndicator.pageIndex);
		Assert.Contains("state: MainMenu", R("key Escape"));
		Assert.Contains("page 4/4", R("click campaignButton"));
		Assert.Contains("state: MainMenu", R("click Campaign/backButton"));
		R("click multiplayerButton");
		PageController m = Find<MultiplayerScreen>().pageController;
		Assert.Equal(1, m.pageCount);
		Assert.False(m.rightButton.show);
		R("key Escape");
		Find<MultiplayerScreen>().scenarios = new MultiplayerScreen.MultiplayerScenario[0];
		Assert.Contains("state: MultiplayerList", R("click multiplayerButton"));
		// With no scenarios the page count is 0, and the indicator stays at index 0 instead of
		// going negative.
		Assert.Equal(0, m.pageCount);
		Assert.Equal(0, m.pageIndicator.pageIndex);
	}

	[Fact]
	public void PlaneSelectorBrowsesLocksAndKeepsPickablePlane()
	{
		// Status 3 on mission 0 gives 3 medals. That is enough for Falcon (planeType 1) but not
		// for Hornet, which needs 6.
		PlayerPrefs.SetInt(MissionData.Key(0, "status"), 3);
		string r = StartGame();
		Assert.Contains("leftButton: disabled", r);
		Assert.Contains("medalsLabel: 3\n", r);
		Assert.Contains("nameText: Falcon", R("click PlaneSelector/rightButton"));
		Assert.Equal(1, Player.planeType);
		r = R("click PlaneSelector/rightButton");
		Assert.Contains("nameText: Hornet", r);
		Assert.Contains("info: 6", r);
		Assert.True(Find<PlayerPlaneSelector>().PlayerModeLock);
		// Browsing to a locked plane leaves Player.planeType on the last plane that can be picked,
		// and a reload shows that plane.
		Assert.Equal(1, Player.planeType);
		Assert.Contains("rightButton: disabled", R("click PlaneSelector/rightButton"));
		Assert.Contains("nameText: Falcon", LoadScene("Menu"));
	}

	[Fact]
	public void ProfileNicknameFilterSoundAndRate()
	{
		StartGame();
		R("click nickButton");
		R("type Ace");
		Assert.Contains("nickLabel: Ace", R("enter"));
		Assert.Equal("Ace", Player.nickname);
		R("click nickButton");
		// A filtered word opens a ConfirmDialog warning. After cancelling, the nickname falls back
		// to the default one.
		string r = R("type 西藏");
		Assert.Contains("state: ConfirmDialog", r);
		Assert.Contains("存在敏感字符", r);
		R("enter");
		Assert.Contains("nickLabel: 玩家", R("click ConfirmDialog/cancelButton"));
		Assert.Equal("玩家", Player.nickname);
		R("click nickButton");
		Assert.Contains("nickLabel: VA", R("type VA"));
		// Valid text followed by a filtered word is also rejected, so the nickname stays at its
		// previous value.
		Assert.Contains("存在敏感字符", R("type 操操"));
		R("enter");
		Assert.Equal("玩家", Player.nickname);
		R("click ConfirmDialog/cancelButton");
		Assert.Contains("sound off", R("click soundButton"));
		Assert.False(PlayerProfileEditor.sound || Game.sound);
		Assert.Contains("sound on", R("click soundButton"));
		Assert.True(PlayerProfileEditor.sound && Game.sound);
		R("click rateMeButton");
		Assert.Contains(Find<RateMe>().url, Application.openedURLs);
	}

	[Fact]
	public void ResetWipesProfileOnlyOnConfirm()
	{
		StartGame();
		Missions()[0].UpdateStatus(MissionData.Status.Gold);
		Player.planeType = 1;
		R("click m_aboutButton");
		R("click ConfirmDialog/cancelButton");
		bool? closed = null;
		// onClosed passes whether the dialog was confirmed: false after cancel, true after
		// confirm.
		Find<ConfirmDialog>().onClosed += (d, c) => closed = c;
		string r = R("click resetButton");
		Assert.Contains("state: ConfirmDialog", r);
		Assert.Contains("confirmButtonTip: 确定", r);
		Assert.Contains("cancelButtonTip: 取消", r);
		Assert.Contains("state: MainMenu", R("click ConfirmDialog/cancelButton"));
		Assert.False(closed);
		Assert.Equal(1, Player.planeType);
		Assert.True(Missions()[1].open);
		R("click resetButton");
		R("click ConfirmDialog/confirmButton");
		Assert.True(closed);
		// Confirming clears the plane choice, closes missions, removes medals and resets
		// achievements.
		Assert.Equal(0, Player.planeType);
		Assert.False(Missions()[1].open);
		Assert.Equal(0, Missions()[0].medalCount);
		Assert.Contains("ResetAchievements", log);
	}
}
