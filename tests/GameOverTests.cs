/*
 * Ends runs by hitting things and checks what game over keeps and shows. RunFor starts a run after
 * seeding prefs and lets it run whole seconds; the tests then step hits, seconds and taps through
 * Player and assert on PersonController, StatsController, PlayerPrefs, UIController and the texts
 * on screen. Only an obstacle ends a run, the saved records take the better values, and the death
 * screen comes 8 s later, offering Play again, Main Menu and sharing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests {

	/// <summary>
	/// Prefs are passed to Player.Start, so they are in place before the run begins.
	/// </summary>
	static void RunFor(int seconds, params (string key, int value)[] prefs) {
		Player.Start(prefs);
		Player.StartRun();
		Player.Seconds(seconds);
	}

	[Fact]
	public void OnlyAnObstacleEndsTheRunAndOnlyOnce() {
		RunFor(1);
		// Bottles and portals are collected rather than fatal, so the person keeps going.
		Player.Steps("hit:Alcohol(Clone)", "hit:Portal(Clone)");
		Assert.False(PersonController.stopped);
		Player.Step("hit:box2");
		Assert.True(PersonController.stopped);
		Assert.False(GameController.Instance.gametimer);
		// A second obstacle in the same run must not report a score again.
		Assert.DoesNotContain("my score = 0", Player.Step("hit:Obstacle(Clone)"));
		Player.Seconds(9);
		Player.Frames(1);
		Player.Step("Play again");
		// After Play again the run counts anew, and its first obstacle reports its score.
		Assert.Contains("my score = 0", Player.Step("hit:Obstacle(Clone)"));
	}

	[Fact]
	public void GameOverKeepsTheRecordsAndShowsTheDeathScreenLater() {
		// Expected records: best time 00:03 beats the saved 00:01, score 50 beats 10, bottles
		// 5+4=9 and letters 2+3=5.
		RunFor(3, ("HighestScore", 10), ("TotalBottles", 5), ("TotalAlphabets", 2));
		PlayerPrefs.SetString("statstimer", "00:01");
		StatsController.Instance.Score = 50;
		StatsController.Instance.BottlesCount = 4;
		textvalue.instance.alphabetcollected = 3;
		PersonController.Instance.gameObject.AddComponent<PowerUp>();
		string said = Player.Step("hit:Obstacle(Clone)");
		Assert.DoesNotContain("Reporting score", said);
		Assert.Null(PersonController.Instance.GetComponent<PowerUp>());
		Assert.Equal("00:03", PlayerPrefs.GetString("statstimer"));
		Assert.Equal(50, StatsController.Instance.HighestScore);
		Assert.Equal(9, StatsController.Instance.TotalBottles);
		Assert.Equal(5, StatsController.Instance.totalalphabets);
		// 7 s after the crash the timer still shows 00:03 and the game UI stays up; at 8 s the
		// death screen shows.
		Player.Seconds(7);
		Assert.Equal("00:03", Player.Text("Timer"));
		Assert.Equal(UIController.UIType.InGame, UIController.Instance.CurrentType);
		Player.Seconds(1);
		Assert.Equal(UIController.UIType.DeathScreen, UIController.Instance.CurrentType);
	}

	[Fact]
	public void ALongerBestTimeStays() {
		// A saved best of 01:00 beats this run's 00:03, and 100 beats 50, so both saved values
		// stay.
		RunFor(3, ("HighestScore", 100));
		PlayerPrefs.SetString("statstimer", "01:00");
		StatsController.Instance.Score = 50;
		Player.Step("hit:Obstacle(Clone)");
		Assert.Equal("01:00", PlayerPrefs.GetString("statstimer"));
		Assert.Equal(100, StatsController.Instance.HighestScore);
	}

	[Fact]
	public void TheDeathScreenShowsTheRunAndPlaysAgain() {
		RunFor(4);
		StatsController.Instance.Score = 4321;
		textvalue.instance.alphabetcollected = 6;
		Player.Step("hit:Obstacle(Clone)");
		Player.Seconds(9);
		Player.Frames(1);
		// The score is printed with a thousands separator, so 4321 shows as "4,321".
		foreach (string text in new[] { "Nice Try!", "4,321", "Letters Collected:", "6", "Time:", "00:04" }) {
			Assert.Contains(text, Player.Controls);
		}
		Player.Step("Play again");
		Assert.Equal("00:00", Player.Text("Timer"));
		Assert.Equal("0", Player.Text("alphabet text"));
		Assert.Equal(0, textvalue.instance.alphabetcollected);
		Assert.False(PersonController.stopped);
		Assert.Equal(UIController.UIType.InGame, UIController.Instance.CurrentType);
	}

	[Fact]
	public void MainMenuOnTheDeathScreenLoadsTheMenu() {
		RunFor(1);
		Player.Step("hit:Obstacle(Clone)");
		Player.Seconds(9);
		Player.Frames(1);
		Player.Step("Main Menu");
		Assert.Equal(0, Host.Level);
		Assert.True(Player.Shows("Play"));
	}

	[Fact]
	public void ShareButtonsOpenTheWebSharePagesWithTheScore() {
		RunFor(1);
		StatsController.Instance.Score = 2500;
		Player.Step("hit:Obstacle(Clone)");
		Player.Seconds(9);
		Player.Frames(1);
		// The text is URL-encoded: each space as %20 and the thousands comma of "2,500" as %2C.
		Assert.Contains("url: https://twitter.com/intent/tweet?text=I%20scored%202%2C500%20points.", Player.Step("twitter-share"));
		Assert.Contains("url: https://www.facebook.com/sharer/sharer.php?quote=I%20scored%202%2C500%20points.", Player.Step("facebook-share"));
	}
}
