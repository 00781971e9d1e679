/*
 * Checks a run in the game scene: the start-up state chosen from prefs, the tutorial's end, HUD
 * texts, the power-up bar, the new-highscore banner, pause and resume, and the in-game menus. Each
 * test calls Player.Start and Player.StartRun, then changes StatsController or UIController values
 * directly and lets whole seconds or frames pass before asserting on texts, sounds, textures and
 * GameController state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests {

	static string Timer { get { return Player.Text("Timer"); } }

	[Fact]
	public void ARunStartsWithItsModeCharacterAndCleanFigures() {
		// SelectedChar 3 is expected to spawn UFOFromPluto, and a fresh run starts at speed 40,
		// multiplier 1 and a zeroed timer and letter count.
		Player.Start(("SelectedChar", 3));
		Player.StartRun();
		Assert.Equal(1, Host.Level);
		Assert.Equal(50, GameController.Instance.scoreText.fontSize);
		Assert.Equal("normal-skybox", RenderSettings.skybox.name);
		Assert.Equal("UFOFromPluto(Clone)", GameObject.FindWithTag("MainPlayer").name);
		Assert.Equal(40, PersonController.Instance.ForwardMovingSpeed);
		Assert.Equal(1, StatsController.Instance.Multiplier);
		Assert.Equal("00:00", Timer);
		Assert.Equal("0", Player.Text("alphabet text"));
		Assert.NotNull(GameObject.Find("Arc(Clone)"));
		Player.Seconds(5);
		Assert.Contains("music-normal", Host.Sounds);

		// GameMode 1 takes effect on Restart and switches to the survival skybox.
		PlayerPrefs.SetInt("GameMode", 1);
		GameController.Instance.Restart();
		Assert.Equal("survival-skybox", RenderSettings.skybox.name);
	}

	[Fact]
	public void TheThirdRestartClearsTheTutorial() {
		Player.Start();
		Player.StartRun();
		GameController.Instance.Restart();
		Assert.True(GameController.IsTutorial);
		// The run plus two restarts make three plays; only after the second restart is the
		// tutorial off and its pref saved as 0.
		GameController.Instance.Restart();
		Assert.False(GameController.IsTutorial);
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial", 1));
	}

	[Fact]
	public void TheHudFollowsTheRunAndTheTimerTicksEachSecond() {
		Player.Start();
		Player.StartRun();
		StatsController.Instance.Score = 12345;
		StatsController.Instance.Multiplier = 3;
		StatsController.Instance.BottlesCount = 7;
		Player.Seconds(10);
		// 12345 is shown as "12,345", and the multiplier gets an "x" suffix.
		Assert.Equal("12,345", GameController.Instance.scoreText.text);
		Assert.Equal("3x", GameController.Instance.multiplierText.text);
		Assert.Equal("7", GameController.Instance.bottlesText.text);
		Assert.Equal("00:10", Timer);
		// 10 s plus 55 s is 65 s, shown as minutes and seconds, "01:05".
		Player.Seconds(55);
		Assert.Equal("01:05", Timer);
	}

	[Fact]
	public void APowerUpShowsItsIconAndAnEmptyingBar() {
		Player.Start();
		Player.StartRun();
		UIController.ProgressBar bar = UIController.Instance.alcoholBar;
		Assert.False(bar.foreground.enabled);
		PowerUp powerUp = PersonController.Instance.gameObject.AddComponent<PowerUp>();
		powerUp.powerUpType = PowerUp.PowerUpType.TigerClaw;
		PowerUp.SetPowerUpDurationTimeForPowerUpType(PowerUp.PowerUpType.TigerClaw, 0);
		// After 5 s the bar is expected at half its width, and it and the icon are gone by 11 s.
		Player.Seconds(5);
		Assert.Contains("icon-lion", Player.Controls);
		Assert.True(bar.foreground.enabled);
		Assert.Equal(bar.width * 0.5f, bar.foreground.transform.localScale.x, 3);
		Player.Seconds(6);
		Assert.DoesNotContain("icon-lion", Player.Controls);
		Assert.False(bar.foreground.enabled);
	}

	[Fact]
	public void ANewHighscoreFliesItsBannerOnce() {
		Player.Start(("HighestScore", 1200));
		Player.StartRun();
		GUITexture banner = GameObject.Find("NewHighscore").guiTexture;
		StatsController.Instance.Score = 1100;
		// 1100 is below the saved 1200, so no sound plays and the banner stays fully transparent.
		Player.Frames(2);
		Assert.DoesNotContain("highscore", Host.Sounds);
		Assert.Equal(0, banner.color.a);
		StatsController.Instance.Score = 1300;
		Player.Frames(1);
		Assert.Contains("highscore", Host.Sounds);
		// The banner takes 60 frames to become opaque and 60 more to fade out; 30 further frames
		// must not play the sound again.
		Player.Frames(60);
		Assert.Equal(1, banner.color.a, 3);
		Player.Frames(60);
		Assert.True(banner.color.a <= 0);
		Host.Sounds.Clear();
		Player.Frames(30);
		Assert.DoesNotContain("highscore", Host.Sounds);
	}

	[Fact]
	public void PauseStopsTimeAndResumeCountsDownThreeSeconds() {
		Player.Start();
		Player.StartRun();
		Player.Seconds(2);
		Player.Step("pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Letters Collected:", Player.Controls);
		Assert.Contains("Score:", Player.Controls);
		// With time scale 0 the timer stays at 00:02 through 3 s of pause.
		Player.Seconds(3);
		Assert.Equal("00:02", Timer);
		Player.Step("Resume");
		// Resume starts a countdown that shows texture 13, then 12 after 1.2 s; the game stays
		// paused until the countdown ends, which has happened after 3.2 s.
		Assert.Equal("resume_timer_13", GameController.Instance.countdownTexture.texture.name);
		Program.Wait(1.2f);
		Assert.Equal("resume_timer_12", GameController.Instance.countdownTexture.texture.name);
		Assert.True(GameController.IsPaused);
		Program.Wait(2);
		Assert.False(GameController.IsPaused);
		Assert.False(GameController.Instance.countdownTexture.enabled);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NewGameAsksAndYesRestartsNoCloses() {
		Player.Start();
		Player.StartRun();
		Player.Steps("pause", "New Game");
		Assert.Contains("Wise Decision?", Player.Controls);
		// No closes only the question and leaves the game paused.
		Player.Step("No");
		Assert.DoesNotContain("Wise Decision?", Player.Controls);
		Assert.True(GameController.IsPaused);
		Player.Steps("New Game", "Yes");
		Assert.False(GameController.IsPaused);
		// Yes restarts, so the play counter goes from 1 to 2.
		Assert.Equal(2, GameController.Instance.GamePlayCounter);
		Assert.Equal(UIController.UIType.InGame, UIController.Instance.CurrentType);
	}

	[Fact]
	public void MainMenuFromPauseLoadsTheMenuAndTimeRunsThere() {
		Player.Start();
		Player.StartRun();
		Player.Steps("pause", "Main Menu", "Yes");
		Assert.Equal(0, Host.Level);
		Assert.True(Player.Shows("Play"));
		Player.StartRun();
		Assert.Equal(1, Host.Level);
	}

	[Fact]
	public void PlayAgainOnTheInAppScreenRestartsTheRun() {
		Player.Start();
		Player.StartRun();
		Player.Seconds(3);
		// Opening the InApp screen directly, then one frame, makes its Play again button
		// reachable.
		UIController.Instance.SetUiType(UIController.UIType.InApp);
		Player.Frames(1);
		Player.Step("Play again");
		Assert.Equal(2, GameController.Instance.GamePlayCounter);
		Assert.Equal("00:00", Timer);
		Assert.Equal(UIController.UIType.InGame, UIController.Instance.CurrentType);
	}
}
