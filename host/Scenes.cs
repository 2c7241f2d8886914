/*
 * Builds each scene in code: Register ties five scene names to builder methods, and each builder
 * creates objects through Make and Add, places UI with a Layout grid and fills the fields that
 * link components, such as buttons to screens or pages to their data providers. Every parentless
 * object Make creates goes into roots, and Roots hands the surviving top-level ones to Commands
 * for its walks. Start registers the builders, loads Boot and steps once. The Menu and Mission
 * builders read the plane list through AirplaneData.Find, so they depend on the AirplaneData
 * object made by Boot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's scenes, built in code: each builder makes the objects a scene file would hold, wired as the scene wires them.
/// Screen: 800×480 pixels, one world unit a pixel, the camera at (0,0,-10); UI elements are laid out on a grid so none overlap.
/// </summary>
public static class Scenes
{
	/// <summary>Places elements left to right, top to bottom, in rows of 50 pixels.</summary>
	class Layout
	{
		/// <summary>
		/// x is the left edge of the next element, y the top of the current row.
		/// </summary>
		float x = 10, y;
		public Layout(float top = 470) { y = top; }
		public Vector3 Next(float w, float h)
		{
			// Wraps when the right edge would pass 790, then drops one 50-pixel row whatever h is.
			// With the default width of 120, x runs 10, 140, 270, 400, 530 and 660, so six fit in
			// a row; the seventh wraps and is centred at (70, 400) when the top is 470.
			if (x + w > 790) { x = 10; y -= 50; }
			// Returns the element's centre, since positions are centres. A 780-wide element fits
			// exactly (10 + 780 = 790) and fills its row, so the next one wraps.
			Vector3 p = new Vector3(x + w / 2, y - h / 2, 0);
			x += w + 10;
			return p;
		}
	}

	/// <summary>
	/// Every object Make created without a parent, including ones given a parent later, such as the
	/// menu pages.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>The root objects the builders made that still exist (the host walks them to find what is on screen).</summary>
	public static GameObject[] Roots()
	{
		// Destroyed objects compare equal to null, so objects from a scene that has been unloaded
		// drop out while kept ones remain.
		roots.RemoveAll(r => r == null);
		// Objects reparented after they were made are left out here, so the walk does not visit
		// them twice, once as a root and once under their new parent.
		return roots.FindAll(r => r.transform.parent == null).ToArray();
	}

	public static void Register()
	{
		// These names are the ones the builders pass on as scene names: "Menu" for Boot and the
		// back button, "Mission" for every mission.
		Engine.RegisterScene("Boot", Boot);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Mission", Mission);
		Engine.RegisterScene("Multiplayer", Multiplayer);
		Engine.RegisterScene("Server", Server);
	}

	public static void Start()
	{
		Register();
		Application.LoadLevel("Boot");
		Engine.Step();
	}

	// ---- helpers

	static GameObject Make(string name, Transform parent, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		// Only parentless objects are tracked as roots; children are reached through their
		// parents.
		if (parent != null) go.transform.parent = parent;
		else roots.Add(go);
		return go;
	}

	static T Add<T>(string name, Transform parent, string tag = null) where T : Component
	{
		return Make(name, parent, tag).AddComponent<T>();
	}

	/// <summary>A placed component without collider (texts, bars, indicators).</summary>
	static T Item<T>(string name, Transform parent, Layout l, float w = 120, string tag = null) where T : Component
	{
		T c = Add<T>(name, parent, tag);
		// Every item is 40 pixels high and takes one slot on the layout it is given.
		c.transform.position = l.Next(w, 40);
		return c;
	}

	/// <summary>A placed component with a BoxCollider, so touches find it.</summary>
	static T Element<T>(string name, Transform parent, Layout l, float w = 120) where T : Component
	{
		T c = Item<T>(name, parent, l, w);
		// The collider is the same size as the layout box, so a click aimed at its centre hits it;
		// a depth of 1 is enough for the flat UI.
		c.gameObject.AddComponent<BoxCollider>().size = new Vector3(w, 40, 1);
		return c;
	}

	static UIButton Button(string name, Transform parent, Layout l, Type view = null)
	{
		UIButton b = Element<UIButton>(name, parent, l);
		// An optional view component such as UIMissionButtonView, which Commands reads through
		// UIView to report the button.
		if (view != null) b.gameObject.AddComponent(view);
		return b;
	}

	static UIText Text(string name, Transform parent, Layout l, string text = "", float w = 120)
	{
		UIText t = Item<UIText>(name, parent, l, w);
		t.text = text;
		return t;
	}

	/// <summary>A label on a button, at its place.</summary>
	static UIText Label(string name, Component on, string text)
	{
		UIText t = Add<UIText>(name, on.transform);
		// Placed at the button's own position and given no layout slot, so it does not move the
		// grid.
		t.transform.position = on.transform.position;
		t.text = text;
		return t;
	}

	static UIView View(string name, Transform parent, Layout l) { return Item<UIView>(name, parent, l); }

	static T Indicator<T>(string name, Transform parent, Layout l, int states) where T : UIIndicator
	{
		T indicator = Item<T>(name, parent, l);
		// One child per state, named "0", "1" and so on and placed on the indicator; four states
		// give children "0" to "3".
		for (int i = 0; i < states; i++) Make(i.ToString(), indicator.transform).transform.position = indicator.transform.position;
		return indicator;
	}

	static MedalsInfo Medals(string name, Transform parent, Layout l, string format)
	{
		MedalsInfo medals = Item<MedalsInfo>(name, parent, l);
		medals.format = format;
		// The label starts empty and gets no layout slot.
		medals.label = Label("medalsLabel", medals, "");
		return medals;
	}

	/// <summary>A first-time guide, off until the screen shows it: an arrow with its text.</summary>
	static void Guide(string name, Transform parent, string text)
	{
		GameObject guide = Make(name, parent);
		// The tree is guide, then leftArrow, then a TextMesh named GuideText holding the text.
		Add<TextMesh>("GuideText", Make("leftArrow", guide.transform).transform).text = text;
		// Inactive, so the guide is not on screen and not reported until something activates it.
		guide.SetActive(false);
	}

	static T Hidden<T>(string name, Transform parent, string tag) where T : Component
	{
		GameObject go = Make(name, parent, tag);
		// The UIView starts hidden, so OnScreen treats this object and all its children as off
		// screen until show is set.
		go.AddComponent<UIView>().show = false;
		return go.AddComponent<T>();
	}

	static void Camera()
	{
		// Tagged MainCamera, the camera Commands uses to turn world positions into screen points.
		Add<Camera>("Camera", null, "MainCamera").transform.position = new Vector3(0, 0, -10);
	}

	static void Sounds(params string[] clips)
	{
		GameObject sounds = Make("SoundManager", null, "SoundManager");
		// One AudioSource per clip name, each named after its clip and placed under the
		// SoundManager root.
		foreach (string clip in clips) Add<AudioSource>(clip, sounds.transform).clip = new AudioClip { name = clip };
	}

	/// <summary>
	/// The UI root; while it is active, Report lists its current state.
	/// </summary>
	static Transform UI() { return Add<UIStatesController>("UI", null).transform; }

	static MenuButton BackToMenu()
	{
		MenuButton back = Add<MenuButton>("MenuButton", null);
		back.sceneName = "Menu";
		// Layout(50) puts the button on the bottom row, centred at y 30.
		back.menuButton = Button("menuButton", back.transform, new Layout(50));
		return back;
	}

	// ---- Boot: the Boot component and the kept game data, achievements and leaderboards

	static void Boot()
	{
		Boot boot = Add<Boot>("Boot", null);
		boot.sceneName = "Menu";
		boot.freeVersion = false;
		boot.debugMode = false;
		// An empty array rather than null.
		boot.patches = new Patch[0];

		// Kept across loads: AchievementsController's Awake calls DontDestroyOnLoad, which keeps this root.
		Transform game = Make("Game", null).transform;
		CampaignData campaign = Add<CampaignData>("CampaignData", game, "CampaignData");
		// Twenty entries, all on the one Mission scene; MissionLoader.mission tells the builder
		// which mission it is.
		campaign.missionData = new MissionData[20];
		for (int i = 0; i < campaign.missionData.Length; i++) campaign.missionData[i] = new MissionData { sceneName = "Mission" };

		// Four planes, listed from cheapest to dearest; their order sets each plane's index, and
		// the achievements below refer to planes by index.
		Add<AirplaneData>("AirplaneData", game, "AirplaneData").airplaneList = new AirplaneData.AirplaneInfo[] {
			Plane("Swift", 0, 100, 300, 10), Plane("Falcon", 3, 150, 340, 15), Plane("Hornet", 6, 200, 380, 20), Plane("Thunder", 10, 300, 420, 30) };

		GameObject boards = Make("Leaderboards", game);
		boards.AddComponent<FragsLeaderboard>().id = "leaderboard.frags";
		boards.AddComponent<MedalsLeaderboard>().id = "leaderboard.medals";
		boards.AddComponent<HighscoresLeaderboard>().id = "leaderboard.highscores";

		AchievementsController controller = Add<AchievementsController>("AchievementsController", game, "AchievementsController");
		controller.listener = controller.gameObject.AddComponent<GameCenterAdapter>();
		// Collects the three boards added above, in the order they were added.
		controller.leaderboards = boards.GetComponents<Leaderboard>();
		Transform t = controller.transform;
		FragAchievement frags = Achievement<FragAchievement>(t, "frags", "Ace", "Shoot down 5 planes");
		// Counts planes shot down: five are needed.
		frags.fragType = FragsController.FragType.Airplane;
		frags.count = 5;
		MultikillAchievement multikill = Achievement<MultikillAchievement>(t, "multikill", "Double Strike", "Destroy 2 ground targets at once");
		multikill.fragType = FragsController.FragType.Ground;
		multikill.count = 2;
		Achievement<MissionFragAchievement>(t, "missionfrags", "Sniper", "Complete a mission with at most 100 frag points").maxFragCount = 100;
		Achievement<MissionTimeAchievement>(t, "missiontime", "Blitz", "Complete a mission within 60 seconds").time = 60;
		Achievement<GameTimeAchievement>(t, "gametime", "Veteran", "Play for an hour").time = 3600;
		Achievement<MissionsAchievement>(t, "missions", "Campaign Hero", "Complete all 20 missions").missionCount = 20;
		AirplaneMissionAchievement planeMissions = Achievement<AirplaneMissionAchievement>(t, "planemissions", "Loyal Pilot", "Win 5 missions with the first plane");
		planeMissions.airplaneType = 0;
		planeMissions.missionCount = 5;
		Achievement<AirplanesAchievement>(t, "airplanes", "Collector", "Own every plane").airplaneCount = 4;
		// Health of 100 is the bar for finishing without damage.
		Achievement<AirplaneHealthAchievement>(t, "health", "Untouched", "Finish a mission without damage").health = 100;
		Achievement<MedalsAchievement>(t, "medals", "Decorated", "Earn 10 medals").medalCount = 10;
		// Gathered only after all ten achievements exist, so none is missed.
		controller.achievements = controller.GetComponentsInChildren<Achievement>();

		AchievementDialog dialog = Hidden<AchievementDialog>("AchievementDialog", game, "AchievementDialog");
		dialog.timer = dialog.gameObject.AddComponent<Timer>();
		// Left at 2 together with the Timer added on the line before.
		dialog.autoRemoveTime = 2;
		dialog.animationClip = dialog.gameObject.AddComponent<UIAnimationClip>();
		// A 380-wide text on the bottom row of the hidden dialog.
		dialog.label = Text("achievementText", dialog.transform, new Layout(50), "", 380);
		dialog.gameObject.AddComponent<AchievementDialogController>().achievementDialog = dialog;
	}

	static AirplaneData.AirplaneInfo Plane(string name, int price, float armor, float speed, float attack)
	{
		return new AirplaneData.AirplaneInfo { name = name, price = price, armor = armor, speed = speed, attack = attack };
	}

	static T Achievement<T>(Transform parent, string id, string title, string description) where T : Achievement
	{
		// Each object is named after its type, such as "FragAchievement".
		T a = Add<T>(typeof(T).Name, parent);
		a.id = "achievement." + id;
		a.title = title;
		a.description = description;
		// The icon index is the achievement's place under the controller: the first gets 0 and the
		// tenth 9.
		a.icon = parent.childCount - 1;
		return a;
	}

	// ---- Menu

	static void Menu()
	{
		Camera();
		Sounds("ButtonClick");
		GameLogo logo = Hidden<GameLogo>("GameLogo", null, "gameLogo");
		// Layout(260) centres the 780-wide logo text at y 240, the middle of the screen.
		Text("logoText", logo.transform, new Layout(260), "SKY BATTLE", 780);
		Transform ui = UI();

		// The pages are made before the main menu and attached after it: MainMenu's Start may show the campaign at once
		// (showCampaignAtStart), which needs CampaignScreen's Start to have run, and Start runs in the order objects were made.
		Layout l;
		// Campaign page: six buttons named Mission1 to Mission6 and four page dots. The out layout
		// carries on the page's grid, so the medals info takes the next slot after the page
		// indicator.
		PageController campaignPage = Page("Campaign", "Mission", 6, typeof(UIMissionButtonView), 4, out l);
		CampaignScreen campaign = campaignPage.gameObject.AddComponent<CampaignScreen>();
		campaign.pageController = campaignPage;
		campaign.medalsInfo = Medals("medalsInfo", campaignPage.transform, l, "{0}/{1}");
		campaignPage.dataProvider = campaign;
		Guide("SkyTonightGuide", campaignPage.transform, "Choose a mission");

		PageController achievementsPage = Page("Achievements", "Achievement", 6, typeof(UIAchievementButtonView), 2, out l);
		AchievementsScreen achievements = achievementsPage.gameObject.AddComponent<AchievementsScreen>();
		achievements.pageController = achievementsPage;
		achievements.medalsInfo = Medals("medalsInfo", achievementsPage.transform, l, "{0}/{1}");
		achievementsPage.dataProvider = achievements;

		// Two scenario buttons, matching the two entries in scenarios.
		PageController multiplayerPage = Page("MultiplayerList", "Scenario", 2, typeof(UIMultiplayerButtonView), 1, out l);
		MultiplayerScreen multiplayer = multiplayerPage.gameObject.AddComponent<MultiplayerScreen>();
		multiplayer.pageController = multiplayerPage;
		multiplayer.scenarios = new MultiplayerScreen.MultiplayerScenario[] {
			new MultiplayerScreen.MultiplayerScenario { name = "Deathmatch", gameType = "deathmatch", scenario = Scenario.Multiplayer.Deathmatch },
			new MultiplayerScreen.MultiplayerScenario { name = "Assault", gameType = "assault", scenario = Scenario.Multiplayer.Assault } };
		multiplayerPage.dataProvider = multiplayer;

		MainMenu menu = Add<MainMenu>("MainMenu", ui);
		l = new Layout();
		Transform m = menu.transform;
		menu.campaignButton = Button("campaignButton", m, l);
		menu.multiplayerButton = Button("multiplayerButton", m, l);
		menu.achievementButton = Button("achievementButton", m, l);
		menu.gameCenterButton = Button("gameCenterButton", m, l);
		menu.moreGamesButton = Button("moreGamesButton", m, l);
		menu.m_shareButton = Button("m_shareButton", m, l);
		menu.m_aboutButton = Button("m_aboutButton", m, l);
		menu.m_shopButton = Button("m_shopButton", m, l);
		menu.planeTapZone = Element<UITapZone>("planeTapZone", m, l);
		menu.campaignScreen = campaign;
		menu.achievementsScreen = achievements;
		menu.multiplayerScreen = multiplayer;

		// Shares the menu's layout l, so the selector's and the profile's elements follow the menu
		// buttons on one grid.
		PlayerPlaneSelector selector = Add<PlayerPlaneSelector>("PlaneSelector", m);
		Transform s = selector.transform;
		selector.leftButton = Button("leftButton", s, l);
		selector.rightButton = Button("rightButton", s, l);
		selector.airplaneTapZone = Element<UITapZone>("airplaneTapZone", s, l);
		selector.infoIcon = View("infoIcon", s, l);
		selector.info = Text("info", s, l);
		selector.medalsInfo = Medals("medals", s, l, "{0}");
		selector.fuhuoIcon = View("fuhuoIcon", s, l);
		selector.fuhuoName = Text("fuhuoName", s, l);
		selector.planeModel = Add<PlaneModel>("planeModel", s);
		AirplaneData.AirplaneInfo[] planes = AirplaneData.Find().airplaneList;
		// One model per plane in the list, named Plane0, Plane1 and so on, each with an animation
		// clip.
		selector.planeModel.models = new GameObject[planes.Length];
		for (int i = 0; i < planes.Length; i++)
		{
			selector.planeModel.models[i] = Make("Plane" + i, selector.planeModel.transform);
			selector.planeModel.models[i].AddComponent<UIAnimationClip>();
		}
		// Shares the same grid, so its four texts come after the selector's items.
		PlaneParams planeParams = selector.planeParams = Add<PlaneParams>("planeParams", s);
		planeParams.nameText = Text("nameText", planeParams.transform, l);
		planeParams.armorText = Text("armorText", planeParams.transform, l);
		planeParams.speedText = Text("speedText", planeParams.transform, l);
		planeParams.attackText = Text("attackText", planeParams.transform, l);

		PlayerProfileEditor profile = Add<PlayerProfileEditor>("Profile", m);
		Transform p = profile.transform;
		profile.nickButton = Button("nickButton", p, l);
		profile.nickLabel = Text("nickLabel", p, l);
		profile.soundButton = Button("soundButton", p, l, typeof(UISoundButtonView));
		profile.resetButton = Button("resetButton", p, l);
		profile.rateMeButton = Button("rateMeButton", p, l);
		profile.rateMe = profile.gameObject.AddComponent<RateMe>();
		Guide("SkyTonightGuiNickName", p, "Tap to set your nickname");

		// Each page was a root when it was made; from here on Roots skips it, and the walk reaches
		// it under ui.
		campaignPage.transform.parent = ui;
		achievementsPage.transform.parent = ui;
		multiplayerPage.transform.parent = ui;
		ConfirmState(ui);
		ShopState(ui);

		// A fresh layout from the top, for the dialog's own text and close button.
		RankDialog rank = Add<RankDialog>("RankDialog", ui, "RankDialog");
		l = new Layout();
		rank.dialogText = Text("dialogText", rank.transform, l, "", 780);
		rank.closeButton = Button("closeButton", rank.transform, l);

		// Shown through its view over the achievements page: laid out below the page's rows.
		InfoDialog info = Add<InfoDialog>("InfoDialog", ui, "InfoDialog");
		l = new Layout(200);
		info.titleText = Text("titleText", info.transform, l, "", 780);
		info.dialogText = Text("dialogText", info.transform, l, "", 780);
		info.closeButton = Button("closeButton", info.transform, l);
		LoadingState(ui);
	}

	/// <summary>A PageController state with its data provider's buttons, arrows, back button and page indicator.</summary>
	static PageController Page(string id, string element, int count, Type view, int pages, out Layout l)
	{
		// Made as a root; the Menu builder later moves it under the UI. Its id and its object name
		// are the same string.
		PageController page = Add<PageController>(id, null);
		page.id = id;
		l = new Layout();
		page.buttons = new List<UIButton>();
		// Buttons are numbered from 1 after the element name, such as Mission1, each carrying the
		// given view type.
		for (int i = 0; i < count; i++) page.buttons.Add(Button(element + (i + 1), page.transform, l, view));
		page.leftButton = Button("leftButton", page.transform, l);
		page.rightButton = Button("rightButton", page.transform, l);
		page.backButton = Button("backButton", page.transform, l);
		page.pageIndicator = Item<PageIndicator>("pageIndicator", page.transform, l);
		page.pageIndicator.indicators = new UIToggle[pages];
		// One toggle per page, named Page1 up to the page count, with no layout slot of their own.
		for (int i = 0; i < pages; i++) page.pageIndicator.indicators[i] = Add<UIToggle>("Page" + (i + 1), page.pageIndicator.transform);
		return page;
	}

	static void ConfirmState(Transform ui)
	{
		ConfirmDialog dialog = Add<ConfirmDialog>("ConfirmDialog", ui, "ConfirmDialog");
		Layout l = new Layout();
		Transform d = dialog.transform;
		dialog.dialogText = Text("dialogText", d, l, "", 780);
		dialog.dialogTipOne = Text("dialogTipOne", d, l, "", 380);
		dialog.dialogTipTwo = Text("dialogTipTwo", d, l, "", 380);
		dialog.confirmButton = Button("confirmButton", d, l);
		// Both tips are labels placed on their buttons, taking no grid slot.
		dialog.confirmButtonTip = Label("confirmButtonTip", dialog.confirmButton, "确定");
		dialog.cancelButton = Button("cancelButton", d, l);
		dialog.cancelButtonTip = Label("cancelButtonTip", dialog.cancelButton, "取消");
	}

	static void ShopState(Transform ui)
	{
		ShopScreen shop = Add<ShopScreen>("ShopScreen", ui, "ShopScreen");
		Layout l = new Layout();
		shop.message = Text("message", shop.transform, l, "", 380);
		shop.buyButton = Button("buyButton", shop.transform, l);
		shop.closeButton = Button("closeButton", shop.transform, l);
	}

	static void LoadingState(Transform ui)
	{
		LoadingScreen loading = Add<LoadingScreen>("LoadingScreen", ui, "LoadingScreen");
		// Four indicator states, so four children named "0" to "3".
		loading.indicator = Indicator<UIIndicator>("indicator", loading.transform, new Layout(), 4);
	}

	// ---- Mission: every mission uses this scene; MissionLoader.mission tells which one

	static void Mission()
	{
		// Read once while the scene is built: index 0 gives the title "Mission 1".
		int index = MissionLoader.mission;
		Camera();
		Sounds("VictoryTheme", "DefeatTheme", "ButtonClick");
		// A tagged, unplaced root text.
		Add<UIText>("messenger", null, "GameMessenger");
		Transform ui = UI();

		ObjectiveScreen objective = Add<ObjectiveScreen>("ObjectiveScreen", ui, "ObjectiveScreen");
		Layout l = new Layout();
		objective.titleLabel = Text("titleLabel", objective.transform, l, "", 780);
		objective.objectiveInfo = Add<ObjectiveInfo>("objectiveInfo", objective.transform);
		objective.objectiveInfo.imageView = View("imageView", objective.objectiveInfo.transform, l);
		objective.objectiveInfo.descriptionLabel = Text("descriptionLabel", objective.objectiveInfo.transform, l, "", 650);
		objective.startButton = Button("startButton", objective.transform, l);

		HUD hud = Add<HUD>("HUD", ui, "HUD");
		l = new Layout();
		Transform h = hud.transform;
		hud.menuButton = Button("menuButton", h, l);
		// Up, down and fire are repeat buttons, given colliders through Element so they can be
		// clicked.
		hud.upButton = Element<UIRepeatButton>("upButton", h, l);
		hud.downButton = Element<UIRepeatButton>("downButton", h, l);
		hud.fireButton = Element<UIRepeatButton>("fireButton", h, l);
		hud.bombButton = Button("bombButton", h, l);
		hud.bombsIndicator = Item<UICountIndicator>("bombsIndicator", h, l);
		hud.healthBar = Item<UIProgressBar>("healthBar", h, l);
		hud.overheatBar = Item<UIProgressBar>("overheatBar", h, l);
		hud.lowHealthAnimation = Add<UIAnimationClip>("lowHealthAnimation", h);
		hud.overheatAnimation = Add<UIAnimationClip>("overheatAnimation", h);
		// The info bar is the only item here given a tag.
		hud.infoBar = Item<InfoBar>("infoBar", h, l, 120, "InfoBar");
		hud.infoBar.iconView = View("iconView", hud.infoBar.transform, l);
		hud.infoBar.textLabel = Text("infoText", hud.infoBar.transform, l, "", 380);

		PauseMenu pause = Add<PauseMenu>("PauseMenu", ui, "PauseMenu");
		l = new Layout();
		pause.title = Text("title", pause.transform, l, "", 780);
		pause.resumeButton = Button("resumeButton", pause.transform, l);
		pause.restartButton = Button("restartButton", pause.transform, l);
		pause.missionsButton = Button("missionsButton", pause.transform, l);

		MissionStatistics statistics = Add<MissionStatistics>("Statistics", ui, "Statistics");
		l = new Layout();
		Transform st = statistics.transform;
		statistics.title = Text("title", st, l, "", 780);
		statistics.status = Indicator<UIIndicator>("status", st, l, 4);
		statistics.points = Text("points", st, l);
		statistics.bonusPoints = Text("bonusPoints", st, l);
		statistics.totalPoints = Text("totalPoints", st, l);
		statistics.tip = Text("tip", st, l, "", 380);
		statistics.missionsButton = Button("missionsButton", st, l);
		statistics.replayButton = Button("replayButton", st, l);
		statistics.nextButton = Button("nextButton", st, l);

		NewPlaneDialog newPlane = Add<NewPlaneDialog>("NewPlaneDialog", ui, "NewPlaneDialog");
		l = new Layout();
		newPlane.title = Text("title", newPlane.transform, l, "", 780);
		newPlane.picture = View("picture", newPlane.transform, l);
		newPlane.selectButton = Button("selectButton", newPlane.transform, l);
		newPlane.cancelButton = Button("cancelButton", newPlane.transform, l);
		AirplaneData.AirplaneInfo[] planes = AirplaneData.Find().airplaneList;
		// Kept in the same order as airplaneList, so index i names plane i and its path, such as
		// "Planes/Swift".
		newPlane.names = Array.ConvertAll(planes, plane => plane.name);
		newPlane.paths = Array.ConvertAll(planes, plane => "Planes/" + plane.name);

		ConfirmState(ui);
		ShopState(ui);
		LoadingState(ui);

		PlayerSpawner spawner = Add<PlayerSpawner>("PlayerSpawner", null);
		// Left of centre at mid height on the 800×480 screen.
		spawner.transform.position = new Vector3(100, 240, 0);
		// The plane prefab: an inactive template outside the scene's roots; the spawner's copy is the plane in play.
		spawner.airplanePrefab = new GameObject("PlayerPlane");
		spawner.airplanePrefab.SetActive(false);
		spawner.airplanePrefab.AddComponent<Airplane>();
		// The idle animation is given the movement component on the same template. Report reads
		// its tilt from the player's plane.
		spawner.airplanePrefab.AddComponent<PlaneIdleAnimation>().movement = spawner.airplanePrefab.AddComponent<PlaneMovementExt>();
		Add<Player>("Player", null, "Player");
		Add<FragsController>("FragsController", null, "FragsController");
		Add<GameWorldSpace>("GameWorldSpace", null, "GameWorldSpace");

		MissionScenario scenario = Add<MissionScenario>("Scenario", null);
		scenario.title = "Mission " + (index + 1);
		scenario.description = "Destroy both targets";
		scenario.playerSpawner = spawner;
		scenario.mission = scenario.gameObject.AddComponent<Mission>();
		scenario.mission.timeLimit = 300;
		// Two targets on the right of the screen, one airplane target high up and one ground
		// target low down; the hit command reaches them as Target1 and Target2.
		scenario.mission.targets = new Target[] {
			Target("Target1", scenario.transform, FragsController.FragType.Airplane, new Vector3(600, 320, 0)),
			Target("Target2", scenario.transform, FragsController.FragType.Ground, new Vector3(600, 40, 0)) };
		scenario.missionResult = scenario.gameObject.AddComponent<MissionResult>();
		// Point thresholds rise from bronze to silver to gold: 100, 200 and 300.
		scenario.missionResult.bronzePoints = 100;
		scenario.missionResult.silverPoints = 200;
		scenario.missionResult.goldPoints = 300;
	}

	static Target Target(string name, Transform parent, FragsController.FragType type, Vector3 position)
	{
		Target target = Add<Target>(name, parent);
		target.fragType = type;
		// The type decides which frag category the target counts toward.
		target.transform.position = position;
		return target;
	}

	// ---- Multiplayer and Server: the screens; the sessions need the game's server, which the Network stand-in never reaches

	static void Multiplayer()
	{
		Camera();
		Transform ui = UI();
		StartGame start = Add<StartGame>("StartGame", ui);
		Layout l = new Layout();
		start.deathmatchButton = Button("deathmatchButton", start.transform, l);
		start.assaultButton = Button("assaultButton", start.transform, l);
		start.backButton = Button("backButton", start.transform, l);

		// The returned screen is not needed here; Server uses it.
		NetworkState(ui);

		WaitingScreen waiting = Add<WaitingScreen>("WaitingScreen", ui, "WaitingScreen");
		waiting.indicator = Indicator<UIIndicator>("indicator", waiting.transform, new Layout(), 4);

		TeamSelection teams = Add<TeamSelection>("TeamSelection", ui, "TeamSelection");
		l = new Layout();
		// Buttons and labels are kept in step: index 0 is team 1 and index 1 is team 2.
		teams.buttons = new List<UIButton> { Button("team1Button", teams.transform, l), Button("team2Button", teams.transform, l) };
		teams.labels = new UIText[] { Text("team1Label", teams.transform, l), Text("team2Label", teams.transform, l) };

		SpawnScreen spawn = Add<SpawnScreen>("Spawn", ui, "SpawnScreen");
		spawn.spawnButton = Button("spawnButton", spawn.transform, new Layout());

		PlayersStatisticsScreen players = Add<PlayersStatisticsScreen>("PlayersStatisticsScreen", ui, "PlayersStatisticsScreen");
		l = new Layout();
		Transform ps = players.transform;
		players.titleLabel = Text("titleLabel", ps, l, "", 780);
		players.playerList = new UIPlayerStatus[4];
		// Four player slots on the grid; Report lists each one whose disable flag is off.
		for (int i = 0; i < players.playerList.Length; i++) players.playerList[i] = Item<UIPlayerStatus>("player" + (i + 1), ps, l);
		// Three layers in the order start, info, continue; the buttons below hang under them by
		// index but share one layout, so their slots never coincide.
		players.states = new UILayer[] { Add<UILayer>("startLayer", ps), Add<UILayer>("infoLayer", ps), Add<UILayer>("continueLayer", ps) };
		players.startButton = Button("startButton", players.states[0].transform, l);
		players.leaveButton0 = Button("leaveButton0", players.states[0].transform, l);
		players.backButton = Button("backButton", players.states[1].transform, l);
		players.continueButton = Button("continueButton", players.states[2].transform, l);
		players.leaveButton1 = Button("leaveButton1", players.states[2].transform, l);
		// The statistics object is a separate root handed to the screen.
		players.SetPlayerStatistics(Add<PlayersStatistics>("PlayersStatistics", null));

		PurchaseScreen purchase = Add<PurchaseScreen>("PurchaseScreen", ui, "PurchaseScreen");
		l = new Layout();
		purchase.upgradeButton = Button("upgradeButton", purchase.transform, l);
		purchase.continueButton = Button("continueButton", purchase.transform, l);
		purchase.cancelButton = Button("cancelButton", purchase.transform, l);
		purchase.closeButton = Button("closeButton", purchase.transform, l);
		// A slide indicator with four children named "0" to "3".
		purchase.slider = Indicator<UISlide>("slider", purchase.transform, l, 4);

		TutorialScreen tutorial = Add<TutorialScreen>("TutorialScreen", ui, "TutorialScreen");
		Transform tu = tutorial.transform;
		// Five slides, children "0" to "4".
		tutorial.slides = Indicator<UIIndicator>("slides", tu, new Layout(), 5);
		tutorial.buttonUpAnimation = Add<UIAnimationClip>("buttonUpAnimation", tu);
		tutorial.buttonDownAnimation = Add<UIAnimationClip>("buttonDownAnimation", tu);
		tutorial.buttonFireAnimation = Add<UIAnimationClip>("buttonFireAnimation", tu);
		tutorial.buttonBombAnimation = Add<UIAnimationClip>("buttonBombAnimation", tu);
		tutorial.buttonFirePlaneAnimation = Add<UIAnimationClip>("buttonFirePlaneAnimation", tu);

		BackToMenu();
	}

	static NetworkInfoScreen NetworkState(Transform ui)
	{
		NetworkInfoScreen network = Add<NetworkInfoScreen>("NetworkInfoScreen", ui, "NetworkInfoScreen");
		network.message = Text("message", network.transform, new Layout(), "", 380);
		return network;
	}

	static void Server()
	{
		Camera();
		// Server builds only the network info screen, set to searching at once, plus the back
		// button.
		NetworkState(UI()).Searching();
		BackToMenu();
	}
}
