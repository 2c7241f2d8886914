/*
 * Tests achievements, the dialogs that announce them, leaderboards and the saved progress cache,
 * mostly by running commands against a booted game. Run and Wait call Record after every command
 * or frame. Record gathers each dialog text that is shown or waiting in the queue, so a test can
 * assert that a dialog appeared even after it has closed. Boot finds the achievements controller
 * and its dialog controller, and Mission goes on into Mission1. The last tests call
 * FragsLeaderboard, MedalsLeaderboard, HighscoresLeaderboard and ProgressCache directly, with no
 * scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
	/// <summary>
	/// Dialog texts in the order they were first seen, without duplicates. Only Record fills this
	/// list, so an action taken outside Run or Wait needs an explicit Record before asserting on
	/// it.
	/// </summary>
	readonly List<string> shown = new List<string>();
	AchievementDialogController dialogs;
	AchievementsController controller;

	void Boot()
	{
		StartGame();
		controller = AchievementsController.Find();
		// The dialog controller is looked up under the achievements controller's parent, so both
		// must share that parent in the scene hierarchy.
		dialogs = controller.transform.parent.GetComponentInChildren<AchievementDialogController>();
	}

	void Mission()
	{
		Boot();
		Run("click campaignButton");
		Run("click Mission1");
	}

	void Record()
	{
		AchievementDialog d = dialogs.achievementDialog;
		// A queued text is counted before it is displayed, so a dialog still waiting behind
		// another when the test ends is also recorded.
		if (d.show && !shown.Contains(d.label.text)) shown.Add(d.label.text);
		foreach (string text in dialogs.queue) if (!shown.Contains(text)) shown.Add(text);
	}

	string Run(string command)
	{
		string report = Commands.Run(command);
		Record();
		return report;
	}

	void Wait(float seconds)
	{
		// Steps at 30 frames per second, so Wait(40) runs about 1200 frames. Recording after each
		// frame catches dialogs that open and close between two commands.
		for (float t = 0; t < seconds; t += 1f / 30f)
		{
			Engine.Step();
			Record();
		}
	}

	void AssertDone(Achievement a, string text)
	{
		Assert.True(a.completed, a.id);
		Assert.Equal(1f, PlayerPrefs.GetFloat(a.id));
		Assert.Contains("Achievement <" + a.id + "> updated : 1", log);
		Assert.Contains(text, shown);
	}

	[Fact]
	public void PlayedMissionCompletesAchievements()
	{
		// Progress is preset just below completion so that one short mission finishes most
		// achievements: frags at 0.8, game time at 0.99, and mission bits 1 to 4 of the plane mask
		// set (30 is binary 11110).
		PlayerPrefs.SetFloat("achievement.frags", 0.8f);
		PlayerPrefs.SetFloat("achievement.gametime", 0.99f);
		PlayerPrefs.SetInt("achievement.planemissions.mask", 30);
		// Missions 1 to 19 get status 1, which later adds 19 to the player's medal total.
		for (int i = 1; i < 20; i++) PlayerPrefs.SetInt(MissionData.Key(i, "status"), 1);
		Mission();
		int medals = -1;
		Player.onMedalCountUpdated += c => medals = c;
		FragsController.Find().points[0] = 50;
		Run("click startButton");
		Wait(40);
		// The first target hit already announces Ace and Decorated. Achievement 2 (Sniper, "at
		// most 100 frag points") completes only once the mission ends.
		Run("hit Target1 100");
		Assert.Contains("Ace", shown);
		Assert.True(controller.achievements[0].completed);
		Assert.Contains("Decorated", shown);
		Assert.False(controller.achievements[2].completed);
		Run("hit Target2 100");
		Wait(4);
		Achievement[] a = controller.achievements;
		Assert.False(a[1].completed);
		for (int i = 0; i < a.Length; i++)
			if (i != 1) AssertDone(a[i], a[i] is GameTimeAchievement ? a[i].description : a[i].title);
		Assert.Equal(9, controller.medalCount);
		// Worked total: 19 from the preset missions, plus 2 for this mission's Silver result, plus
		// 9 completed achievements (all 10 except multikill) gives 30.
		Assert.Equal(19 + 2 + 9, Player.medalCount);
		Assert.Equal(Player.medalCount, medals);
	}

	[Fact]
	public void MultikillCountsKillsWithinOneFrame()
	{
		Mission();
		Run("click startButton");
		Achievement multikill = controller.achievements[1];
		FragsController fc = FragsController.Find();
		// The frag scored before Engine.Step belongs to an earlier frame and does not count. In
		// the same frame, player 1's frag and player 0's airplane frag leave multikill incomplete,
		// and player 0's second ground frag completes it.
		fc.AddFrag(0, FragsController.FragType.Ground);
		Engine.Step();
		fc.AddFrag(1, FragsController.FragType.Ground);
		fc.AddFrag(0, FragsController.FragType.Airplane);
		fc.AddFrag(0, FragsController.FragType.Ground);
		Assert.False(multikill.completed);
		fc.AddFrag(0, FragsController.FragType.Ground);
		Record();
		AssertDone(multikill, "Double Strike");
		Assert.Equal(1, controller.medalCount);
	}

	[Fact]
	public void MultikillOfOneIsEarnedByALoneKill()
	{
		Mission();
		Run("click startButton");
		((MultikillAchievement)controller.achievements[1]).count = 1;
		FragsController.Find().AddFrag(0, FragsController.FragType.Ground);
		Assert.True(controller.achievements[1].completed);
	}

	[Fact]
	public void ControllerRelaysAndResets()
	{
		Boot();
		// The mask key is set so the test can show that ResetAchievements deletes it.
		PlayerPrefs.SetInt("achievement.planemissions.mask", 3);
		controller.achievements[3].UpdateProgress(0.5f);
		controller.achievements[6].UpdateProgress(1f);
		Assert.Contains("Achievement <achievement.missiontime> updated : 0.5", log);
		controller.leaderboards[0].UpdateScore(7);
		Assert.Contains("Leaderboart <leaderboard.frags> updated : 7", log);
		// The reset must log, zero the medal count and progress, and remove stored keys, including
		// those of the completed achievement 6.
		controller.ResetAchievements();
		Assert.Contains("ResetAchievements", log);
		Assert.Equal(0, controller.medalCount);
		Assert.Equal(0f, controller.achievements[3].progress);
		Assert.False(PlayerPrefs.HasKey("achievement.planemissions.mask"));
		controller.ResetLeaderboards();
		Assert.Equal(0, controller.leaderboards[0].score);
	}

	[Fact]
	public void DialogQueueShowsNextAfterTimeout()
	{
		Boot();
		AchievementDialog d = dialogs.achievementDialog;
		AchievementDialog.Show("First");
		// The second Show is queued behind the first. Each dialog closes within 2.2 s, so the
		// queue is empty after two timeouts.
		AchievementDialog.Show("Second");
		Assert.Contains("achievementText: First", Commands.Report());
		Engine.Run(2.2f);
		Assert.True(d.show);
		Assert.Equal("Second", d.label.text);
		Engine.Run(2.2f);
		Assert.False(d.show);
	}

	[Fact]
	public void ScreenListsAchievementsAndOpensInfo()
	{
		// A frags progress of 0.4 is listed as 40%, and multikill at 1 counts as done, which gives
		// 1 of 10 medals.
		PlayerPrefs.SetFloat("achievement.frags", 0.4f);
		PlayerPrefs.SetFloat("achievement.multikill", 1f);
		Boot();
		string r = Run("click achievementButton");
		Assert.Contains("state: Achievements", r);
		Assert.Contains("Achievement1: 40%", r);
		Assert.Contains("Achievement2: Double Strike, done", r);
		Assert.Contains("medalsLabel: 1/10", r);
		r = Run("click Achievement3");
		Assert.Contains("titleText: Sniper", r);
		Assert.Contains("dialogText: Complete a mission with at most 100 frag points", r);
	}

	[Fact]
	public void LeaderboardsUpdateAndReset()
	{
		GameObject go = new GameObject("L");
		FragsLeaderboard f = go.AddComponent<FragsLeaderboard>();
		MedalsLeaderboard m = go.AddComponent<MedalsLeaderboard>();
		HighscoresLeaderboard h = go.AddComponent<HighscoresLeaderboard>();
		f.id = "f";
		m.id = "m";
		h.id = "h";
		int n = 0;
		foreach (Leaderboard l in new Leaderboard[] { f, m, h }) l.onScoreUpdated += x => n++;
		f.UpdateScore(3);
		// Repeating the same score does not raise onScoreUpdated, while AddFrags adds to the score
		// (3 + 4 = 7), so n is 3.
		f.UpdateScore(3);
		f.AddFrags(4);
		Assert.Equal(7, f.score);
		Assert.Equal(3, n);
		m.UpdateScoreIfNeed(5);
		// UpdateScoreIfNeed keeps only a higher score: 2 after 5 and a second 10 are ignored,
		// which adds 2 events for 5 in total.
		m.UpdateScoreIfNeed(2);
		h.UpdateScoreIfNeed(10);
		h.UpdateScoreIfNeed(10);
		Assert.Equal(5, m.score);
		Assert.Equal(10, h.score);
		Assert.Equal(5, n);
	}

	[Fact]
	public void ProgressCacheRoundTripsAndParses()
	{
		ProgressCache.AddAchievement("a", 0.5);
		ProgressCache.AddAchievement("b", 1);
		// Adding an existing key overwrites its value. Leaderboard values are longs, so 5000000000
		// round-trips.
		ProgressCache.AddAchievement("a", 0.25);
		Assert.Equal(new Dictionary<string, double> { { "a", 0.25 }, { "b", 1 } }, ProgressCache.LoadAchievements());
		ProgressCache.AddLeaderboards("x", 5000000000L);
		ProgressCache.AddLeaderboards("y", 2);
		Assert.Equal(new Dictionary<string, long> { { "x", 5000000000L }, { "y", 2 } }, ProgressCache.LoadLeaderboards());
		ProgressCache.ClearAchievementsCache();
		ProgressCache.ClearLeaderboardsCache();
		Assert.Empty(ProgressCache.LoadAchievements());
		Assert.Empty(ProgressCache.LoadLeaderboards());
		// Entries are separated by ';' and written as key&value. An entry with no '&' ("q") or two
		// ("r&1&2") is skipped.
		PlayerPrefs.SetString("AchievementsCache", "p&1;q;r&1&2;s&0.5;");
		Assert.Equal(new Dictionary<string, double> { { "p", 1 }, { "s", 0.5 } }, ProgressCache.LoadAchievements());
		PlayerPrefs.SetString("AchievementsCache", "p&zz;");
		// A value that cannot be parsed throws FormatException instead of being skipped.
		// Leaderboards parse integers, so "1.5" also throws.
		Assert.Throws<FormatException>(() => ProgressCache.LoadAchievements());
		PlayerPrefs.SetString("LeaderboardsCache", "p&1.5;");
		Assert.Throws<FormatException>(() => ProgressCache.LoadLeaderboards());
	}
}
