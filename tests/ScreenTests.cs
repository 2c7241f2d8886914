/*
 * Tests single UI screens by loading a scene, finding the component and checking state names,
 * indicator states, label texts and raised events. Load starts the game and, given a scene, loads
 * it and runs the engine for 0.1 seconds so that the scene's objects exist. Find builds on Load
 * and defaults to the Multiplayer scene, while a null scene leaves the game where StartGame put
 * it. State reads the current state name from the UIStatesController.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ScreenTests : GameTest
{
	static void Load(string scene = null)
	{
		StartGame();
		if (scene == null) return;
		Application.LoadLevel(scene);
		Engine.Run(0.1f);
	}

	static T Find<T>(string scene = "Multiplayer") where T : Component { Load(scene); return Object.FindObjectOfType<T>(); }

	static string State() { return Object.FindObjectOfType<UIStatesController>().current; }

	[Fact]
	public void LoadingScreenShowAnimatesWithTime()
	{
		LoadingScreen s = Find<LoadingScreen>(null);
		s.Show();
		Assert.Equal("LoadingScreen", State());
		List<int> states = new List<int> { s.indicator.state };
		// Five 0.3 second steps give six samples at 0, 0.3, 0.6, 0.9, 1.2 and 1.5 seconds: 0, 0,
		// 1, 2, 3, then 0 again, so the indicator goes back to 0 after state 3.
		for (int i = 0; i < 5; i++) { Engine.Step(0.3f); states.Add(s.indicator.state); }
		Assert.Equal(new[] { 0, 0, 1, 2, 3, 0 }, states);
	}

	[Fact]
	public void WaitingScreenStepsByFramesAndCloseKeepsState()
	{
		WaitingScreen s = Find<WaitingScreen>();
		s.Show();
		Assert.Equal("WaitingScreen", State());
		// Sixteen steps move the indicator to 1.
		Steps(16, 1f);
		Assert.Equal(1, s.indicator.state);
		s.Close();
		Assert.Equal("StartGame", State());
		// While the screen is closed, sixteen more steps leave it at 1.
		Steps(16, 1f);
		Assert.Equal(1, s.indicator.state);
		// Showing the screen again moves it from 1 to 2 at once.
		s.Show();
		Assert.Equal(2, s.indicator.state);
		Steps(24, 1f);
		s.Close();
		// After 24 more steps, a close and a show, it reads 1 again.
		s.Show();
		Assert.Equal(1, s.indicator.state);
	}

	[Fact]
	public void TutorialScreenShowsSlideAndHides()
	{
		TutorialScreen s = Find<TutorialScreen>();
		// The report lists a slides entry only while the tutorial is shown.
		Assert.DoesNotContain("slides:", Commands.Report());
		s.Show(3);
		Assert.Contains("slides: state 3", Commands.Report());
		s.Hide();
		Assert.DoesNotContain("slides:", Commands.Report());
	}

	[Fact]
	public void NetworkInfoScreenTexts()
	{
		Load("Multiplayer");
		Assert.Contains("message: SEARCHING GAME...", Commands.Run("click deathmatchButton"));
		NetworkInfoScreen s = NetworkInfoScreen.Find();
		s.Default();
		Assert.Equal("SEARCHING GAME...", s.message.text);
		s.Connecting();
		Assert.Equal("CONNECTING TO GAME...", s.message.text);
		// The message is cleared, then Loading and Default are called. The text comes back as the
		// connecting text, not the searching text.
		s.message.text = "";
		s.Loading();
		s.Default();
		Assert.Equal("CONNECTING TO GAME...", s.message.text);
	}

	[Fact]
	public void TeamSelectionSizesAndButtons()
	{
		TeamSelection s = Find<TeamSelection>();
		int team = -1;
		s.onTeamSelected += i => team = i;
		s.Show();
		Commands.Run("click team2Button");
		// The second team button reports index 1, so team indices start at 0.
		Assert.Equal(1, team);
		// With one size the second label is left empty; with three sizes only the first two labels
		// are filled.
		s.SetTeamsSize(new[] { 3 });
		Assert.Equal("3,", s.labels[0].text + "," + s.labels[1].text);
		s.SetTeamsSize(new[] { 5, 6, 7 });
		Assert.Equal("5,6", s.labels[0].text + "," + s.labels[1].text);
	}

	[Fact]
	public void SpawnScreenShowClickHide()
	{
		SpawnScreen s = Find<SpawnScreen>();
		int n = 0;
		s.onSpawnClicked += () => n++;
		s.Show();
		Assert.Equal("Spawn", State());
		Commands.Run("click spawnButton");
		Assert.Equal(1, n);
		s.Hide();
		Assert.False(s.show);
	}

	[Fact]
	public void PurchaseScreenSlidesAndEvents()
	{
		PurchaseScreen s = Find<PurchaseScreen>();
		List<string> seen = new List<string>();
		s.onCanceled += p => seen.Add("cancel");
		s.onContinue += p => seen.Add("continue");
		s.Show("pro");
		Assert.Equal("PurchaseScreen", State());
		Assert.Equal(0, s.slider.state);
		Commands.Run("click upgradeButton");
		Assert.Equal(1, s.slider.state);
		// Cancel, close and Escape each raise onCanceled; only continueButton raises onContinue.
		foreach (string c in new[] { "click cancelButton", "click closeButton", "key Escape", "click continueButton" }) Commands.Run(c);
		Assert.Equal(new[] { "cancel", "cancel", "cancel", "continue" }, seen);
		s.Close();
		Assert.Equal("StartGame", State());
		s.Show("pro");
		// Reopening starts at slide 0 again, even though the slider was moved to 1 before.
		Assert.Equal(0, s.slider.state);
	}

	[Fact]
	public void InfoDialogShowAndClose()
	{
		Load();
		Commands.Run("click achievementButton");
		Assert.Contains("titleText: Ace\ndialogText: Shoot down 5 planes\n", Commands.Run("click Achievement1"));
		InfoDialog d = Object.FindObjectOfType<InfoDialog>();
		int closed = 0;
		d.onClosed += x => closed++;
		Commands.Run("click InfoDialog/closeButton");
		Assert.False(d.show);
		// The static Show returns the same dialog instance that is in the scene and sets both
		// texts.
		Assert.Same(d, InfoDialog.Show("T", "D"));
		Assert.Equal("T D", d.titleText.text + " " + d.dialogText.text);
		Assert.True(d.show);
		Commands.Run("key Escape");
		Assert.False(d.show);
		// One onClosed came from the close button and one from Escape.
		Assert.Equal(2, closed);
	}

	[Fact]
	public void InfoBarHighlightFadesOverTime()
	{
		InfoBar b = Find<HUD>("Mission").infoBar;
		b.highlightColor = Color.red;
		b.defaultColor = Color.white;
		b.SetHighlight(1f);
		Assert.Equal(Color.red.ToString(), b.textLabel.color.ToString());
		Engine.Step(0.5f);
		// Halfway through the 1 second highlight the colour lies midway between red (1,0,0) and
		// white (1,1,1), so green and blue are 0.5. After 1.1 seconds in all it is white.
		Assert.Equal(new Color(1, 0.5f, 0.5f).ToString(), b.textLabel.color.ToString());
		Engine.Step(0.6f);
		Assert.Equal(Color.white.ToString(), b.textLabel.color.ToString());
		b.SetHighlight(0);
		// With a duration of 0, stepping 1.5 seconds leaves the label red.
		Steps(3, 0.5f);
		Assert.Equal(Color.red.ToString(), b.textLabel.color.ToString());
	}

	[Fact]
	public void NewPlaneDialogLoadsPlaneAndCloses()
	{
		Load("Mission");
		NewPlaneDialog d = NewPlaneDialog.Show(1);
		Assert.Equal("NewPlaneDialog", State());
		NewPlaneDialog.Show(9);
		// The title and picture checked here come from the second Show, which was called with 9 on
		// the same dialog d.
		Assert.Equal("Falcon Planes/Falcon", d.title.text + " " + d.picture.texture.name);
		List<bool> closed = new List<bool>();
		d.onClosed += (x, selected) => closed.Add(selected);
		Commands.Run("click selectButton");
		Commands.Run("click cancelButton");
		// selectButton closes with selected true; cancelButton closes with false.
		Assert.Equal(new[] { true, false }, closed);
	}

	[Fact]
	public void PageIndicatorSelectsOnlyCurrentPage()
	{
		Load();
		Commands.Run("click campaignButton");
		// One right click goes from page 1 to page 2 of 4, and only the second indicator is
		// selected.
		Assert.Contains("pageIndicator: page 2/4", Commands.Run("click rightButton"));
		PageIndicator p = Object.FindObjectOfType<CampaignScreen>().pageController.pageIndicator;
		Assert.Equal(new[] { false, true, false, false }, System.Array.ConvertAll(p.indicators, t => t.selected));
	}

	[Fact]
	public void MedalsInfoCountUsesMaxCount()
	{
		MedalsInfo m = Find<CampaignScreen>(null).medalsInfo;
		m.maxCount = 10;
		// Setting count alone uses maxCount as the denominator; SetCount replaces both numbers.
		m.count = 3;
		Assert.Equal("3/10", m.label.text);
		m.SetCount(4, 7);
		Assert.Equal("4/7", m.label.text);
	}

	[Fact]
	public void CreditsShowShowsCreditsState()
	{
		// The UI is built by hand without a scene: a UIStatesController with Main and Credits
		// children, then one step to start them.
		UIStatesController ui = new GameObject("UI").AddComponent<UIStatesController>();
		new GameObject("Main").AddComponent<UIController>().transform.parent = ui.transform;
		new GameObject("Credits").AddComponent<Credits>().transform.parent = ui.transform;
		Engine.Step();
		Credits.Find().Show();
		Assert.Equal("Credits", ui.current);
		Assert.True(Credits.Find().show);
	}
}
