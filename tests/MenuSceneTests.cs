/*
 * Drives the menu scene through named steps, button presses, swipes and clicks, and checks which
 * screen SelectModeSceneController reports and which menus are active. Each test first calls
 * Player.Start, which clears the statics and prefs of an earlier start. The tests share singletons
 * such as SelectModeSceneController.Instance, so the assembly turns off parallel test runs. The
 * later tests walk from the main menu into the location menu, swipe through its locations and pick
 * a language that loads level 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuSceneTests {

	/// <summary>
	/// Read on each use, so every assertion sees the screen after the latest step.
	/// </summary>
	static SelectModeSceneController.UIType Current { get { return SelectModeSceneController.Instance.CurrentType; } }

	[Fact]
	public void TheStartShowsTheMainMenu() {
		Player.Start();
		Assert.Equal(0, Host.Level);
		Assert.True(Player.Shows("Play"));
		Assert.True(Player.Shows("settings"));
		Assert.True(Player.Shows("stats"));
		Assert.Equal(SelectModeSceneController.UIType.MainMenu, Current);
	}

	[Fact]
	public void MainMenuButtonsOpenOneMenuEachAndCloudsCarryOver() {
		Player.Start();
		MenuScreen main = SelectModeSceneController.Instance.mainMenu;
		Player.Step("Play");
		Assert.Equal(SelectModeSceneController.UIType.LocationMenu, Current);
		Assert.False(charactervalue.instance.atoz.active);
		Assert.False(GameObject.Find("SelectCharacter") != null);
		Assert.False(main.gameObject.active);
		MenuScreen location = SelectModeSceneController.Instance.locationMenu;
		// Each main-menu cloud's x must equal the starting x of the location-menu cloud at the
		// same index, so both lists match in count and order.
		Assert.Equal(main.clouds.Select(c => c.pos.x).ToList(), location.clouds.Select(c => c.startingPos.x).ToList());

		// The stats menu gets one cloud, reusing the location menu's first image at (0.3, 0.5),
		// before it is opened.
		SelectModeSceneController.Instance.statsMenu.clouds.Add(new MenuScreen.MenuCloud { image = location.clouds[0].image, startingPos = new Vector2(0.3f, 0.5f) });
		// Back comes first because the stats and settings buttons are pressed from the main menu.
		Player.Steps("Back", "stats");
		Assert.Equal(SelectModeSceneController.UIType.StatsMenu, Current);
		Assert.False(Characterselection.instance.selectbutton.active);
		Player.Steps("Back", "settings");
		Assert.Equal(SelectModeSceneController.UIType.OptionsMenu, Current);
		Assert.True(SelectModeSceneController.Instance.optionsMenu.gameObject.active);
		Assert.False(SelectModeSceneController.Instance.statsMenu.gameObject.active);
		// Setting None hides the options menu without showing another; setting MainMenu then
		// reactivates the main screen, which has been hidden since Play.
		SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.None);
		Assert.False(SelectModeSceneController.Instance.optionsMenu.gameObject.active);
		SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.MainMenu);
		Assert.True(main.gameObject.active);
	}

	[Fact]
	public void DuringATransactionTheButtonsOnlyShowTheNotice() {
		Player.Start();
		// With a transaction flagged, none of the three buttons leaves the main menu, and the
		// InProgress text carries the notice instead.
		unlockallchar.transactionInProgress = true;
		foreach (string button in new[] { "Play", "settings", "stats" }) {
			Player.Step(button);
			Assert.Equal(SelectModeSceneController.UIType.MainMenu, Current);
		}
		Assert.Equal("Purchase in progress...", Player.Text("InProgress"));
	}

	[Fact]
	public void StatsMenuShowsBestTimeAndLettersAndGoesBack() {
		// Prefs given to Start are written after Program.Start, so 12 letters are stored before
		// the stats menu reads them.
		Player.Start(("TotalAlphabets", 12));
		PlayerPrefs.SetString("statstimer", "01:05");
		Player.Step("stats");
		Assert.Contains("01:05", Player.Controls);
		Assert.Contains("12", Player.Controls);
		Player.Step("Back");
		Assert.Equal(SelectModeSceneController.UIType.MainMenu, Current);
		Assert.True(Characterselection.instance.selectbutton.active);
	}

	[Fact]
	public void SwipesMoveTheLocationOneStepAndStopAtEitherEnd() {
		Player.Start();
		Player.Step("Play");
		LocationMenuController location = SelectModeSceneController.Instance.locationMenu.GetComponent<LocationMenuController>();
		// Three left swipes, but the index stops at 2, so the third swipe moves nothing; the nine
		// frames after each swipe let the slide finish.
		foreach (string swipe in new[] { "swipe:left", "swipe:left", "swipe:left" }) {
			Player.Step(swipe);
			Player.Frames(9);
		}
		Assert.Equal(2, Player.Private<int>(location, "currentLocation"));
		// startPosition.x is 100 minus 220 per location, so at location 2 it is 100 − 440 = −340.
		Assert.Equal(100 - 2 * 220, location.startPosition.x);
		// Three right swipes bring the index back from 2 to 0, and the third is again ignored at
		// the end.
		foreach (string swipe in new[] { "swipe:right", "swipe:right", "swipe:right" }) {
			Player.Step(swipe);
			Player.Frames(9);
		}
		Assert.Equal(0, Player.Private<int>(location, "currentLocation"));
		Assert.Equal(100, location.startPosition.x);
		Player.Step("Back");
		Assert.Equal(SelectModeSceneController.UIType.MainMenu, Current);
	}

	/// <summary>
	/// Each language keeps its own GameMode value and start vocal: English 0, French 2, Spanish 3.
	/// </summary>
	[Theory]
	[InlineData("English", 0, "start-english")]
	[InlineData("French", 2, "start-french")]
	[InlineData("Spanish", 3, "start-spanish")]
	public void ALanguageKeepsItsModeAndLoadsTheRun(string language, int mode, string vocal) {
		Player.Start();
		Player.Step("Play");
		// Step returns the message text of the action; the first click names the chosen language.
		Assert.Contains(language.ToLower(), Player.Step("click:" + language));
		// After one language is chosen, a second click finds no object to act on.
		Assert.Contains("no object to click", Player.Step("click:English"));
		bool loadingShown = false;
		// Frames run until the level changes; Loading... has to appear in at least one of them.
		while (Host.Level == 0) {
			Host.RunFrame(Program.FrameTime);
			loadingShown |= Player.Shows("Loading...");
		}
		Assert.True(loadingShown);
		Assert.Equal(mode, PlayerPrefs.GetInt("GameMode"));
		// One more frame runs after the level change before the vocal is in Host.Sounds and the
		// pause control is drawn.
		Host.RunFrame(Program.FrameTime);
		Assert.Contains(vocal, Host.Sounds);
		Assert.True(Player.Shows("pause"));
	}
}
