/*
 * Builds the two levels for Host.RegisterLevel entirely in code: each builder creates GameObjects
 * by name, adds the components the scripts expect and fills their inspector fields. Steps that
 * find an object by name rely on the names given here. Obj, Art, Clip and Text are the shared
 * helpers, and Menu gives each menu the same MenuScreen setup before a controller is added to the
 * same object. Level 0 holds the menus and language buttons. Level 1 holds the run: property
 * holders, pools and controllers, the person, the HUD built by BuildUI, and the obstacle and
 * character prefabs passed to Host.MakePrefab.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The two scenes as the editor would hold them, built in code: each object with its components
/// and the inspector values the scripts read, laid out for a 640x960 screen (320x480 layout
/// units), art from the placeholders in Resources.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Makes a named object. With a parent it becomes that parent's child, so later localPosition
	/// values are relative to the parent, and its activeInHierarchy follows the parent's.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null) {
		GameObject g = new GameObject(name);
		if (parent != null) {
			g.transform.parent = parent.transform;
		}
		return g;
	}

	/// <summary>
	/// Loads a texture by name from Resources. A missing asset gives null; an asset of another type
	/// makes the cast throw.
	/// </summary>
	static Texture2D Art(string name) { return (Texture2D)Resources.Load(name); }
	/// <summary>
	/// No asset is loaded. Each call makes a new clip that carries only the name, so two calls with
	/// the same name give two different clips.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	/// <summary>
	/// Each read of these properties calls Resources.Load again.
	/// </summary>
	static GUISkin MenuSkin { get { return (GUISkin)Resources.Load("DM_GUI_Menu_Skin"); } }
	static GUISkin InGameSkin { get { return (GUISkin)Resources.Load("DM_GUI_In-Game_Menu_Skin"); } }
	static Font Font { get { return (Font)Resources.Load("Mido-score"); } }

	static GUIText Text(string name, string text, GameObject parent = null) {
		GUIText guiText = Obj(name, parent).AddComponent<GUIText>();
		guiText.text = text;
		return guiText;
	}

	/// <summary>A menu: header, background, two clouds and a scroll view.</summary>
	static MenuScreen Menu(string name, string header) {
		// MenuScreen goes on first, because BuildStore later looks it up on this same object with
		// GetComponent.
		MenuScreen menu = Obj(name).AddComponent<MenuScreen>();
		menu.menuSkin = MenuSkin;
		menu.background = Art("background");
		menu.cloudsSize = 0.001f;
		// Both clouds share one texture and differ only in speed and starting position.
		menu.clouds.Add(new MenuScreen.MenuCloud { image = Art("cloud"), speed = 0.05f, startingPos = new Vector2(0.1f, 0.9f) });
		menu.clouds.Add(new MenuScreen.MenuCloud { image = Art("cloud"), speed = 0.03f, startingPos = new Vector2(0.6f, 0.8f) });
		menu.header.font = Font;
		menu.header.position = new Vector2(0.5f, 0.95f);
		menu.header.text = header;
		menu.scrollSmoothness = 4;
		return menu;
	}

	/// <summary>
	/// Level 0: controller and store objects first, then one MenuScreen object per menu with its
	/// controller added to it, then the language buttons.
	/// </summary>
	public static void BuildLevel0() {
		Obj("StatsController").AddComponent<StatsController>();
		// This is the clip that AudioController.ButtonSound plays on a press.
		Obj("AudioController").AddComponent<AudioController>().ButtonsSound = Clip("button");
		Obj("InputController").AddComponent<InputController>();
		Obj("GoogleIABManager").AddComponent<GoogleIABManager>();
		Obj("AndroidIAP").AddComponent<AndroidIAP>();
		Obj("unlockallchar").AddComponent<unlockallchar>();
		Obj("selectionvalue").AddComponent<selectionvalue>();
		Obj("checkResolution").AddComponent<checkResolution>();
		GameObject atoz = Obj("AtoZ");
		// charactervalue keeps the empty AtoZ object as its atoz reference.
		Obj("charactervalue").AddComponent<charactervalue>().atoz = atoz;
		GameObject selectButton = Obj("SelectButton");
		Obj("Characterselection").AddComponent<Characterselection>().selectbutton = selectButton;
		// SelectCharacter is an empty object handed to the main menu as selectcharacter.
		GameObject selectCharacter = Obj("SelectCharacter");

		SelectModeSceneController scene = Obj("SelectModeSceneController").AddComponent<SelectModeSceneController>();

		// Every menu is its own root object with a MenuScreen, and the scene controller only holds
		// references to them.
		scene.mainMenu = Menu("MainMenu", "Main Menu");
		MainMenuController main = scene.mainMenu.gameObject.AddComponent<MainMenuController>();
		main.menuSkin = MenuSkin;
		// In layout units, a 160-wide button at x 80 is centred on the 320-unit width: 80 + 160 +
		// 80.
		main.buttonsPos = new Vector2(80, 150);
		main.buttonsSize = new Vector2(160, 40);
		main.presentsTexture = Art("presents");
		main.presentsTextureWidth = 200;
		main.SettingButton = Art("settings");
		main.StatsButton = Art("stats");
		main.selectcharacter = selectCharacter;
		// The purchase notice is a child of the main menu, so it is active in the hierarchy only
		// while the main menu object is.
		main.inProgress = Text("InProgress", "Purchase in progress...", scene.mainMenu.gameObject).gameObject;

		// Options gets a MenuScreen but no controller of its own.
		scene.optionsMenu = Menu("OptionsMenu", "Options");

		scene.statsMenu = Menu("StatsMenu", "Stats");
		StatsMenuController stats = scene.statsMenu.gameObject.AddComponent<StatsMenuController>();
		stats.menuSkin = MenuSkin;
		stats.inGameSkin = InGameSkin;
		stats.singleHeaderRect = new Rect(0, 60, 300, 40);
		stats.singleTextRect = new Rect(10, 120, 300, 30);
		stats.singleTextPadding = new Vector2(10, 35);
		stats.totalTextRect = new Rect(10, 220, 300, 30);
		stats.totalTextPadding = new Vector2(10, 35);
		// Back buttons in every menu sit at y 430 and are 40 tall, so they end at 470, inside the
		// 480-unit height.
		stats.buttonBackRect = new Rect(0, 430, 120, 40);

		scene.storeMenu = Menu("StoreMenu", "Store");
		// BuildStore fills the store's fields after Menu has already put a MenuScreen on this
		// object.
		BuildStore(scene.storeMenu.gameObject.AddComponent<StoreMenuController>());

		scene.bottlesMenu = Menu("BottlesMenu", "Get coins");
		BuildBottles(scene.bottlesMenu.gameObject.AddComponent<BottlesMenuController>());

		scene.locationMenu = Menu("LocationMenu", "Choose a language");
		LocationMenuController location = scene.locationMenu.gameObject.AddComponent<LocationMenuController>();
		// The three location entries reuse one placeholder texture.
		location.locationsTextures = new List<Texture2D> { Art("location"), Art("location"), Art("location") };
		location.locationsSize = new Vector2(200, 300);
		location.locationsPadding = new Rect(0, 0, 20, 0);
		// At x 60 with a width of 200, a location card is centred: 60 + 200 + 60 = 320.
		location.startPosition = new Vector2(60, 100);
		location.menuSkin = MenuSkin;
		location.noBordersSkin = MenuSkin;
		location.buttonBackRect = new Rect(0, 430, 120, 40);
		location.buttonNameFont = Font;
		location.buttonBackground = Art("list-button");
		List<GameObject> languages = new List<GameObject>();
		foreach (string language in new[] { "English", "French", "Spanish" }) {
			GameObject button = Obj(language, scene.locationMenu.gameObject);
			// Each language button needs an enabled BoxCollider, because the click step only taps
			// an active object that has one.
			button.AddComponent<BoxCollider>();
			Freanch_PlayScript play = button.AddComponent<Freanch_PlayScript>();
			// Each button is its own Destination and carries all three language clips.
			play.Destination = button;
			play.English = Clip("english");
			play.French = Clip("french");
			play.Spanish = Clip("spanish");
			languages.Add(button);
		}
		// This second pass is needed because each button's btn array must list all three buttons,
		// and they exist only after the first loop. ToArray gives each button its own array.
		foreach (GameObject button in languages) {
			button.GetComponent<Freanch_PlayScript>().btn = languages.ToArray();
		}
	}

	static void BuildStore(StoreMenuController store) {
		store.menuSkin = MenuSkin;
		store.inGameSkin = InGameSkin;
		store.optionsSkin = MenuSkin;
		store.bottlesFont = Font;
		store.buttonNameFont = Font;
		store.descriptionFont = Font;
		store.getBottlesButtonRect = new Rect(10, 5, 120, 30);
		// The coin icon starts at x 170 and is 25 wide, so it ends at 195, just left of the count
		// at x 200.
		store.bottlesIconRect = new Rect(170, 5, 25, 25);
		store.bottlesRect = new Rect(200, 5, 110, 30);
		store.bannerRect = new Rect(10, 42, 300, 40);
		store.backButtonRect = new Rect(0, 430, 120, 40);
		store.customGUIStyle.normal.background = Art("banner");
		store.labelsRect = new Rect(0, 0, 300, 20);
		store.labelsBottomPadding = 5;
		store.labelsTopPadding = 40;
		MenuScreen list = store.GetComponent<MenuScreen>();
		// The list shows 345 units starting at y 75, ending at 420, just above the back button at
		// 430. Its content is 380 tall, so it scrolls by 35.
		list.scrollViewRect = new Rect(0, 75, 320, 345);
		list.scrollHeight = 380;
		store.buttonsPadding = 40;
		// Row layout in row-local units: icon, name and description on the left, coin price and
		// level icons in the middle, and the buy button at x 266.
		store.buttonsInfo = new StoreMenuController.StoreButtonInfo {
			backgroundRect = new Rect(0, 0, 300, 36),
			iconRect = new Rect(12, 4, 28, 28),
			nameRect = new Rect(45, 2, 140, 18),
			descriptionRect = new Rect(45, 20, 140, 14),
			bottlesRect = new Rect(185, 2, 60, 16),
			bottleIconRect = new Rect(247, 2, 14, 14),
			levelIconRect = new Rect(190, 22, 10, 10),
			levelIconPaddingX = 12,
			buyButtonRect = new Rect(266, 6, 44, 24)
		};
		// Checked rows use the same layout as unchecked ones.
		store.buttonsCheckedInfo = store.buttonsInfo;
		store.buttonBackground = Art("list-button");
		store.iconBackground = Art("list-button");
		store.bottleIcon = Art("coin");
		store.levelIconOn = Art("level-on");
		store.levelIconOff = Art("level-off");
		store.bannerTexture = Art("banner");
	}

	static void BuildBottles(BottlesMenuController bottles) {
		bottles.menuSkin = MenuSkin;
		bottles.optionsSkin = MenuSkin;
		bottles.inGameSkin = InGameSkin;
		bottles.buttonBackground = Art("list-button");
		bottles.buttonNameFont = Font;
		// Each coin-pack row stacks the name over the coin count on the left, with the price at x
		// 180 and the buy button at x 250.
		bottles.buttonsInfo = new BottlesMenuController.BottlesButtonInfo {
			backgroundRect = new Rect(0, 0, 300, 40),
			iconRect = new Rect(12, 4, 30, 30),
			iconPadding = new Rect(0, 0, 5, 0),
			nameRect = new Rect(15, 2, 170, 20),
			bottlesRect = new Rect(15, 22, 90, 16),
			priceRect = new Rect(180, 8, 60, 24),
			priceFont = Font,
			buyButtonRect = new Rect(250, 8, 55, 24)
		};
		bottles.seriesInfo.labelRect = new Rect(0, 0, 300, 20);
		bottles.seriesInfo.labelBottomPadding = 5;
		bottles.seriesInfo.buttonsPadding = new Rect(0, 0, 0, 45);
		bottles.backButtonRect = new Rect(0, 430, 120, 40);
		bottles.bannerRect = new Rect(10, 42, 300, 35);
		bottles.customGUIStyle.normal.background = Art("banner");
	}

	/// <summary>
	/// Level 1, the run: property holders and controllers first, then terrain, the person, the UI
	/// and GameController, and the highscore banner last.
	/// </summary>
	public static void BuildLevel1() {
		// textvalue starts first: GameController's first restart reads its instance.
		Obj("textvalue").AddComponent<textvalue>();
		// The letter counter's text starts at 0. The Timer text object also carries the timer
		// script.
		Text("alphabet text", "0");
		Text("Timer", "").gameObject.AddComponent<timer>();
		Obj("StatsController").AddComponent<StatsController>();
		Obj("AudioController").AddComponent<AudioController>();
		Obj("InputController").AddComponent<InputController>();

		SoundsProperties sounds = Obj("SoundsProperties").AddComponent<SoundsProperties>();
		sounds.highscoreSound = Clip("highscore");
		sounds.sceneMusicNormal = Clip("music-normal");
		sounds.sceneMusicSurvival = Clip("music-survival");
		sounds.buttonsSound = Clip("button");

		CharactersProperties characters = Obj("CharactersProperties").AddComponent<CharactersProperties>();
		// Only StolenCape is built as flying, which gives it a flying animation clip and
		// animationspeed.
		characters.TheFatDragonAnimation = CharacterPrefab("TheFatDragon", false);
		characters.HoverBoardAnimation = CharacterPrefab("HoverBoard", false);
		characters.StolenCapeAnimation = CharacterPrefab("StolenCape", true);
		characters.UFOFromPlutoAnimation = CharacterPrefab("UFOFromPluto", false);
		characters.RoosterAnimation = CharacterPrefab("Rooster", false);
		// All five extra rooster slots point at the same Rooster prefab object.
		characters.RoosterAnimation1 = characters.RoosterAnimation2 = characters.RoosterAnimation3 =
			characters.RoosterAnimation4 = characters.RoosterAnimation5 = characters.RoosterAnimation;
		characters.newmaleChar = CharacterPrefab("Blue", false);
		characters.carlos = CharacterPrefab("Carlos", false);

		SkyboxesProperties skyboxes = Obj("SkyboxesProperties").AddComponent<SkyboxesProperties>();
		// The skyboxes are bare materials that carry only a name.
		skyboxes.normalSkybox = new Material { name = "normal-skybox" };
		skyboxes.survivalSkybox = new Material { name = "survival-skybox" };

		HidrancesProperties hindrances = Obj("HidrancesProperties").AddComponent<HidrancesProperties>();
		// One obstacle prefab per listed type, nine in all, added in this order.
		foreach (Obstacle.ObstacleType type in new[] { Obstacle.ObstacleType.Obstacle, Obstacle.ObstacleType.Arc, Obstacle.ObstacleType.Dragon,
			Obstacle.ObstacleType.DragonRight, Obstacle.ObstacleType.DragonLeft, Obstacle.ObstacleType.DragonsFire,
			Obstacle.ObstacleType.Portal, Obstacle.ObstacleType.Alcohol, Obstacle.ObstacleType.Claw }) {
			hindrances.obstacles.Add(ObstaclePrefab(type));
		}

		Obj("ObjectsPool").AddComponent<ObjectsPool>();
		Obj("ObstaclesController").AddComponent<ObstaclesController>();
		Obj("BuildingsController").AddComponent<BuildingsController>();
		TerrainController terrain = Obj("TerrainController").AddComponent<TerrainController>();
		// Three terrain parts, as children of the controller, 100 units apart along z: at 0, 100
		// and 200.
		for (int i = 0; i < 3; i++) {
			TerrainPart part = Obj("TerrainPart" + i, terrain.gameObject).AddComponent<TerrainPart>();
			part.transform.localPosition = new Vector3(0, 0, 100 * i);
			terrain.parts.Add(part);
		}

		PersonController person = Obj("Person").AddComponent<PersonController>();
		person.forwardMinMovingSpeed = 40;
		person.stripeWidth = 3;
		person.movingUpAltitude = 4;
		person.movingDownAltitude = 2;
		// Body sits 1 unit above the Person root. Character is a child of Body and Holder a child
		// of Character, so moving Body carries both.
		person.Person = Obj("Body", person.gameObject).transform;
		person.Person.localPosition = new Vector3(0, 1, 0);
		person.Character = Obj("Character", person.Person.gameObject).transform;
		Obj("Holder", person.Character.gameObject);
		// Both cameras are children of the person root.
		person.personCamera = Obj("PersonCamera", person.gameObject).AddComponent<Camera>();
		person.followingCamera = Obj("FollowingCamera", person.gameObject).AddComponent<Camera>();

		// BuildUI runs first so the HUD texts below can be parented under its InGame object.
		GameObject hud = BuildUI().inGameMenu.gameObject;

		GameController game = Obj("GameController").AddComponent<GameController>();
		game.timeScale = 1;
		game.scoreText = Text("Score", "0", hud);
		game.multiplierText = Text("Multiplier", "1x", hud);
		game.bottlesText = Text("Coins", "0", hud);
		game.StartVocal_English = Clip("start-english");
		game.StartVocal_French = Clip("start-french");
		game.StartVocal_Spanish = Clip("start-spanish");
		game.henpower = new GameObject[6];
		// The countdown is disabled and has no texture, so the screenshot lists nothing for it
		// until both are set.
		game.countdownTexture = Obj("Countdown").AddComponent<GUITexture>();
		game.countdownTexture.enabled = false;

		GameObject highscore = Obj("NewHighscore");
		GUITexture banner = highscore.AddComponent<GUITexture>();
		banner.texture = Art("highscore");
		// Alpha 0 keeps the banner out of the screenshot, which lists only textures whose alpha is
		// above 0.
		banner.color = new Color(0.5f, 0.5f, 0.5f, 0);
		highscore.AddComponent<NewHighscore>();
		Text("PopupText", "+1").gameObject.AddComponent<TextMeshDisable>();
	}

	/// <summary>
	/// Builds the run's UI controller and its menu roots. Only Pause gets a MenuScreen; the others
	/// are empty root objects.
	/// </summary>
	static UIController BuildUI() {
		UIController ui = Obj("UI").AddComponent<UIController>();
		ui.inGameSkin = InGameSkin;
		ui.menuSkin = MenuSkin;
		ui.pauseButton = Art("pause");
		// The pause button spans x 270 to 315 of the 320-unit width.
		ui.pauseButtonRect = new Rect(270, 5, 45, 45);
		ui.goldenStaffIcon = Art("icon-golden-staff");
		ui.wormholeIcon = Art("icon-wormhole");
		ui.wineBoosterIcon = Art("icon-megabottle");
		ui.tigerClawIcon = Art("icon-lion");
		ui.bottleIcon = Art("coin");
		// The power-up icon and the coin icon share one rect.
		ui.powerUpIconRect = new Rect(5, 60, 30, 30);
		ui.bottleIconRect = new Rect(5, 60, 30, 30);
		ui.alcoholBar.position = new Vector3(0.5f, 0.85f, 0);
		ui.alcoholBar.width = 0.3f;
		// Both bar textures are children of the UI object and share one placeholder.
		ui.alcoholBar.background = Obj("BarBackground", ui.gameObject).AddComponent<GUITexture>();
		ui.alcoholBar.background.texture = Art("bar");
		ui.alcoholBar.foreground = Obj("BarForeground", ui.gameObject).AddComponent<GUITexture>();
		ui.alcoholBar.foreground.texture = Art("bar");
		// InGame is returned through inGameMenu and becomes the parent of the score, multiplier
		// and coin texts.
		ui.inGameMenu = Obj("InGame").transform;
		ui.pausedMenu = Menu("Pause", "Pause").transform;
		ui.deathScreenMenu = Obj("DeathScreen").transform;
		ui.inAppScreen = Obj("ForInApp").transform;
		ui.NoneMenu = Obj("None").transform;
		ui.buttonsSize = new Vector2(160, 40);
		ui.buttonsPaddingY = 50;
		// Pause buttons use the same centred 80 + 160 + 80 layout as the main menu.
		ui.pauseButtonsPos = new Vector2(80, 140);
		ui.pauseMenuLeftTextRect = new Rect(15, 300, 140, 30);
		ui.pauseMenuRightTextRect = new Rect(165, 300, 140, 30);
		ui.pauseMenuTextPadding = 35;
		ui.deathScreenTextRect = new Rect(60, 60, 200, 40);
		ui.deathScreenScoreRect = new Rect(60, 100, 200, 40);
		// One font serves both death-screen texts and Rightfont.
		ui.deathScreenTextFont = ui.deathScreenScoreFont = ui.Rightfont = Font;
		ui.deathScreenLeftTextRect = new Rect(15, 260, 140, 30);
		ui.deathScreenRightTextRect = new Rect(165, 260, 140, 30);
		ui.deathScreenTextPadding = 35;
		// The share buttons sit side by side: twitter from x 100 to 150, facebook from 170 to 220.
		ui.deathScreenTwitterRect = new Rect(100, 380, 50, 50);
		ui.deathScreenFacebookRect = new Rect(170, 380, 50, 50);
		ui.deathScreenTwitterButton = Art("twitter-share");
		ui.deathScreenFacebookButton = Art("facebook-share");
		return ui;
	}

	/// <summary>
	/// Builds a model tagged MainPlayer that carries a Character script. It is passed to
	/// Host.MakePrefab and returned for CharactersProperties.
	/// </summary>
	static GameObject CharacterPrefab(string name, bool flying) {
		GameObject character = Obj(name);
		character.tag = "MainPlayer";
		character.AddComponent<Character>();
		if (flying) {
			character.AddComponent<Animation>().AddClip(new AnimationClip(), "flying");
			character.AddComponent<animationspeed>();
		}
		Host.MakePrefab(character);
		return character;
	}

	/// <summary>One obstacle of a kind, with the children and components InitObstacle looks up.</summary>
	static Obstacle ObstaclePrefab(Obstacle.ObstacleType type) {
		// The object is named after its type so a step can hit it by that name. Its BoxCollider
		// lets the hit step pass it to the person's OnTriggerEnter.
		GameObject g = Obj(type.ToString());
		g.AddComponent<BoxCollider>();
		Obstacle obstacle = g.AddComponent<Obstacle>();
		obstacle.Type = type;
		// Alcohol sits at character level and every other type on the ground. Arc is avoided
		// aside, and every other type by going up.
		obstacle.Position = type == Obstacle.ObstacleType.Alcohol ? Obstacle.ObstaclePosition.CharacterLevel : Obstacle.ObstaclePosition.OnGround;
		obstacle.AvoidWay = type == Obstacle.ObstacleType.Arc ? Obstacle.ObstacleAvoidWay.Aside : Obstacle.ObstacleAvoidWay.Up;
		switch (type) {
		case Obstacle.ObstacleType.Arc:
			// An Arc gets a ModelHolder with three collider boxes, box1 to box3, and three planes
			// named plane01 to plane03.
			GameObject model = Obj("ModelHolder", g);
			for (int i = 1; i <= 3; i++) {
				Obj("box" + i, model).AddComponent<BoxCollider>();
				Obj("plane0" + i, model);
			}
			break;
		case Obstacle.ObstacleType.Dragon:
			g.AddComponent<DragonController>();
			break;
		case Obstacle.ObstacleType.DragonRight:
		case Obstacle.ObstacleType.DragonLeft:
			// DragonRight starts at x 20 and DragonLeft at -20, and both also get a
			// ConstantMotion.
			g.AddComponent<DragonController>().acrossStartX = type == Obstacle.ObstacleType.DragonRight ? 20 : -20;
			g.AddComponent<ConstantMotion>();
			break;
		case Obstacle.ObstacleType.DragonsFire:
			g.AddComponent<DragonsFireController>();
			break;
		}
		Host.MakePrefab(g);
		return obstacle;
	}
}
