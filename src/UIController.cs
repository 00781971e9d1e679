using UnityEngine;
using System;

public class UIController : MonoBehaviour {
	
	public GUISkin inGameSkin;
	public GUISkin menuSkin;
	
	public Texture2D pauseButton;
	public Rect pauseButtonRect;
	
	public Texture2D goldenStaffIcon;
	public Texture2D wormholeIcon;
	public Texture2D wineBoosterIcon;
	public Texture2D tigerClawIcon;
	public Texture2D bottleIcon;
	
	public Rect powerUpIconRect;
	public Rect bottleIconRect;
	public ProgressBar alcoholBar;
	
	public Transform inGameMenu;
	public Transform pausedMenu;
	public Transform deathScreenMenu;
	public Transform inAppScreen;
	public Transform NoneMenu;
	
	[Serializable]
	public class ProgressBar {
		public Vector3 position;
		public float width;
		public GUITexture background;
		public GUITexture foreground;
		
		private float progress;
		
		public float Progress {
			get { return progress; }
			set {
				progress = value;
				// Width is applied to the background on every set, so changing width at runtime
				// takes effect on the next Progress write.
				background.transform.localScale = new Vector3(width, background.transform.localScale.y, background.transform.localScale.z);
				// This position is overwritten by the next line; only the later assignment is
				// seen.
				foreground.transform.localPosition = new Vector3(position.x, position.y, position.z + 1);
				// Centres the foreground on the left edge of the bar and grows it rightward: with
				// width 200 and progress 0.25 the centre sits at x - 75 and the scale is 50, so
				// the left edges of both bars line up.
				foreground.transform.localPosition = new Vector3(position.x + width * progress / 2 - width/2, position.y, position.z + 1);
				// Progress is not clamped, so values outside 0..1 make the foreground shorter than
				// zero or wider than the background.
				foreground.transform.localScale = new Vector3(width * progress, foreground.transform.localScale.y, foreground.transform.localScale.z);
			}
		}
		
		public void Show() {
			background.enabled = true;
			foreground.enabled = true;
		}
		
		public void Hide() {
			background.enabled = false;
			foreground.enabled = false;
		}
	}
	
	//membuat enumerasi pada halaman UI
	public enum UIType {
		InGame,
		Pause,
		DeathScreen,
		InApp,
		/// <summary>
		/// None is pinned to 10, so the other members keep 0..3 and anything that stores or
		/// compares the numeric value must use 10 for None.
		/// </summary>
		None = 10
	}
	
	public UIType CurrentType { get; private set;}
	
	//Fungsi mendapatkan menu
	Transform GetMenu(UIType type) {
		switch (type) {
		//cek jika menu saat ini masih dalam game
		case UIType.InGame:
			return inGameMenu;
		//cek jika menu saat ini dalam pause
		case UIType.Pause:
			return pausedMenu;
		//cek jika menu saat ini dalam DeathScreen
		case UIType.DeathScreen:
			return deathScreenMenu;
		case UIType.InApp:
			return inAppScreen;
		//cek jik tidak memilih menu 
		case UIType.None:
			return NoneMenu;
		}
		return null;
	}
	
	//melakukan seting pada halaman utama
	void SetMenuVisibility(UIType type, bool v) {
		// The null check below only guards a missing GameObject, not a missing Transform; an
		// unassigned menu field throws here.
		GameObject menu = GetMenu(type).gameObject;
		if (menu != null) {
			//fungsi untuk mengaktifkan dan menon-aktifkan asset dalam menu game
			menu.SetActiveRecursively(v);
		}
	}
	
	//fungsi untuk menyembunyikan asset-asset dalam menu game
	void HideMenu(UIType type) { 
		SetMenuVisibility(type, false);
	}
	
	//Fungsi untuk menampilkan asset-assset dalam menu game
	void ShowMenu(UIType type) {
		SetMenuVisibility(type, true);
	}
	
	//Fungsi switch pada menu game
	public void SetUiType(UIType type) {
		// CurrentType starts at InGame (the enum's zero), so the first call hides the in-game menu
		// even if it was never shown.
		HideMenu(CurrentType);//Menyembunyikan menu yg saat ini
		ShowMenu(type);//Menampilkan menu sesuai yg di pilih
		
		// CurrentType is written after the show, so OnGUI picks the new screen on its next pass.
		CurrentType = type;//set menu yg terpilih
	}
	
	#region Pause menu
	public Rect pauseMenuRightTextRect;
	public Rect pauseMenuLeftTextRect;
	public float pauseMenuTextPadding;
	#endregion
	
	#region deathScreen
	public Rect deathScreenTextRect;
	public Font deathScreenTextFont;
	public Font Rightfont;
	public Rect deathScreenScoreRect;
	public Font deathScreenScoreFont;
	
	public Rect deathScreenRightTextRect;
	public Rect deathScreenLeftTextRect;
	public float deathScreenTextPadding;
	
	public float buttonsPaddingY;
	public Vector2 buttonsSize;
	public Vector2 pauseButtonsPos;
	
	public Rect deathScreenTwitterRect;
	public Rect deathScreenFacebookRect;
	public Texture2D deathScreenTwitterButton;
	public Texture2D deathScreenFacebookButton;
	#endregion
	
	public GameObject StoreMenu;
	
	/// <summary>
	/// Static so other scripts can read it without a reference; Awake sets it to true each time a
	/// controller wakes.
	/// </summary>
	public static bool GameRunning = false;
	/// <summary>
	/// Last awakened instance wins; a second UIController in the scene replaces the first.
	/// </summary>
	public static UIController Instance;
	
	
	void Awake() {
		GameRunning = true;//set status game berjalan
		
		//memanggil fungsi singleton
		Instance = this;
		
		//memanggil pause
		pausedMenu.GetComponent<MenuScreen>().OnNonScrollViewGUI += DrawPauseMenu;
		
		//halaman di sembunyikan saat pemain memilih menu-menu yg lain
		HideMenu(UIType.InGame);//menget UIType nya pada InGame
		HideMenu(UIType.Pause);//meget UIType nya pada Pause
		HideMenu(UIType.DeathScreen);//meget UIType nya pada DeathScreen
		HideMenu(UIType.InApp);//meget UIType nya pada InApp
	}
	
	
	//kalopara membaca fungsi pada saat game di mulai
	void Start() {
		//Set game jadi awal game
		alcoholBar.Progress = 0;//set progress baras alcohol pada InApp
	}
	
	void OnEnable() {
	}
	
	void OnDisable() {
		
	}
	
	private static bool isInitialized = false;
	
	//jika pemain melakukan update maka :
	void Update() {
		UpdateAlcoholBar();//alcohol meningkat
	}
	
	//membuat fungsi untuk melakukan update pada baras alcohol
	void UpdateAlcoholBar() {
		// Outside survival mode the bar counts down the active power-up; inside it, it shows the
		// player's alcohol level.
		if (!GameController.IsSurvival) {
			PowerUp powerUp = PersonController.Instance.GetComponent<PowerUp>();//mengambil komponen dari File Power Up
			if (powerUp != null) {
				alcoholBar.Show();
				// Inverted so the bar is full when the power-up starts and empties as its progress
				// reaches 1.
				alcoholBar.Progress = 1 - powerUp.Progress;
			} else {
				alcoholBar.Hide();
			}
		} else {
			// Alcohol is read as a 0..100 value; 50 gives a half-full bar. The bar is not shown or
			// hidden in this branch, so it keeps whatever visibility it had.
			alcoholBar.Progress = PersonController.Instance.Alcohol / 100;//pemain menenggak alcohol sesuai dengan baras alcohol
		}
	}
	
	//mendraw ingame dan tile menu
	void OnGUI() {
		// Depth 1 places these controls behind GUI drawn at lower depth values.
		GUI.depth = 1;//menset kedalam menu draw
		switch (CurrentType) {
		
		//menset menu ingame 
		case UIType.InGame:
			DrawInGameMenu();
			break;
		//menset menu pause
		case UIType.Pause:
				// The pause screen is drawn through MenuScreen's OnNonScrollViewGUI callback
				// registered in Awake.
				break;
		//menset menu tombol DeathScreen  
		case UIType.DeathScreen:
			DrawDeathScreenMenu();
			break;
		//menset menu tombol InApp
		case UIType.InApp:
			DrawInAppScreenMenu();
			break;
		}
	}
	
	#region InAppScreen Menu
	void DrawInAppScreenMenu() {
		GUI.skin = menuSkin;
		
		
		// NOTE Scaling
		if (Screen.height <= 520) {
			GUI.skin.button.fontSize = 25;
			GUI.skin.label.fontSize = 25;
		} else if (Screen.height <= 1200) {
			GUI.skin.button.fontSize = 50;
			GUI.skin.label.fontSize = 50;
		} else if (Screen.height >= 2000) {
			GUI.skin.button.fontSize = 55;
			GUI.skin.label.fontSize = 55;
		} else {
			GUI.skin.button.fontSize = 55;
			GUI.skin.label.fontSize = 55;
		}
		float iterator = 15;
		
		//memanggil string Play Again
		GUI.backgroundColor = Color.white;
		// This button is placed 100 units above the pause-button column and 10 units larger than
		// the standard button size.
		if (AudioController.ButtonSound(Tools.ScaledRect(pauseButtonsPos.x, pauseButtonsPos.y - 100, buttonsSize.x + 10, buttonsSize.y + 10), "Play again")) {
			//fungsi untuk melakukan reset pada time
			timer.instance.count = 0;
			timer.instance.min = 0;
			timer.instance.sec = 0;
			
			GameController.Instance.Reset(1);
			GameController.Instance.gametimer = true;
			
			// Clears the on-screen letter counter by name; the scene must contain an object called
			// "alphabet text" with a GUIText or this throws.
			GameObject.Find("alphabet text").GetComponent<GUIText>().text = "0";
			textvalue.instance.alphabetcollected = 0;
		}
		iterator += buttonsPaddingY;
		GUI.backgroundColor = Color.white;
	}
	#endregion
	
	#region DeathScreen menu
	void DrawDeathScreenMenu() {
		GUI.skin = menuSkin;
		
		//NOTE: Scaling
		if (Screen.height <= 520) {
			GUI.skin.button.fontSize = 25;
			GUI.skin.label.fontSize = 25;
		} else if (Screen.height <= 1200) {
			GUI.skin.button.fontSize = 50;
			GUI.skin.label.fontSize = 50;
		} else if (Screen.height >= 2000) {
			GUI.skin.button.fontSize = 55;
			GUI.skin.label.fontSize = 55;
		} else {
			GUI.skin.button.fontSize = 55;
			GUI.skin.label.fontSize = 55;
		}
		
		// Vertical offset for stacking buttons; each button adds buttonsPaddingY for the next one.
		float iterator = 15;
		
		//membuat tombol Play Againg
		GUI.backgroundColor = Color.white;
		if (AudioController.ButtonSound(Tools.ScaledRect(pauseButtonsPos.x, pauseButtonsPos.y + iterator, buttonsSize.x, buttonsSize.y), "Play again")) {
			//Fungsi untuk reset waktu
			timer.instance.count = 0;
			timer.instance.min = 0;
			timer.instance.sec = 0;
			
			GameController.Instance.Reset(1);//GameController di mulai untuk melakukan restart
			GameController.Instance.gametimer = true;
			
			GameObject.Find("alphabet text").GetComponent<GUIText>().text = "0";
			textvalue.instance.alphabetcollected = 0;
		}
		
		//Membuat lanjut pada tombol play agin
		iterator += buttonsPaddingY;
		GUI.backgroundColor = Color.white;
		
		//memanggil string Main Menu
		if (AudioController.ButtonSound(Tools.ScaledRect(pauseButtonsPos.x, pauseButtonsPos.y + iterator, buttonsSize.x, buttonsSize.y), "Main Menu")) {
			// Reset(0) is the main-menu path here and in the pause menu; Reset(1) restarts a run.
			GameController.Instance.Reset(0);
			Debug.Log("main menu button is pressed");
		}
		
		//Memanggil text diatas tombol play again
		GUIStyle style = new GUIStyle();
		if (Screen.height <= 520) {
			style.fontSize = 19;
		} else if (Screen.height <= 1200) {
			style.fontSize = 39;
		} else if (Screen.height >= 2000) {
			style.fontSize = 44;
		} else {
			style.fontSize = 50;
		}
		
		style.font = deathScreenTextFont;//Memanggil font text
		style.alignment = TextAnchor.MiddleCenter;//margin text nya berada di tengah
		style.normal.textColor = Color.yellow;//warna text
		//memanggil string Nice Try! di background Textrect
		GUI.Label(Tools.ScaleRect(deathScreenTextRect), "Nice Try!", style);
		
		//Memanggil text dari score yg terkumpul
		GUIStyle scoreStyle = new GUIStyle();
		scoreStyle.font = deathScreenScoreFont;
		
		//NOTE scaling
		if (Screen.height <= 520) {
			scoreStyle.fontSize = 25;
		} else if (Screen.height <= 1200) {
			scoreStyle.fontSize = 50;
		} else if (Screen.height >= 2000) {
			scoreStyle.fontSize = 50;
		} else {
			scoreStyle.fontSize = 55;
		}
		
		scoreStyle.alignment = TextAnchor.MiddleCenter;
		scoreStyle.normal.textColor = Color.yellow;
		//memanggil score dari gamevalue FindScore nya  
		GUI.Label(Tools.ScaleRect(deathScreenScoreRect), string.Format("{0:N0}", StatsController.Instance.Score), scoreStyle);
		
		//Untuk membua text di Lettersretrived dan time
		GUIStyle leftTextStyle = new GUIStyle();
		leftTextStyle.font = menuSkin.font;
		
		//scaling letter dan time
		if (Screen.height <= 520) {
			leftTextStyle.fontSize = 13;
		} else if (Screen.height <= 1200) {
			leftTextStyle.fontSize = 29;
		} else if (Screen.height >= 2000) {
			leftTextStyle.fontSize = 36;
		} else {
			leftTextStyle.fontSize = 43;
		}
		leftTextStyle.alignment = TextAnchor.MiddleRight;
		leftTextStyle.normal.textColor = Color.white;
		
		GUIStyle rightTextStyle = new GUIStyle();
		rightTextStyle.font = Rightfont;
		
		//Scaling text letter dan time
		if (Screen.height <= 520) {
			rightTextStyle.fontSize = 25;
		} else if (Screen.height <= 1200) {
			rightTextStyle.fontSize = 50;
		} else if (Screen.height >= 2000) {
			rightTextStyle.fontSize = 50;
		} else {
			rightTextStyle.fontSize = 55;
		}
		
		rightTextStyle.alignment = TextAnchor.MiddleLeft;
		rightTextStyle.normal.textColor = Color.yellow;
		
		// Reused as the row offset for the label pairs, so rows start at their rect's own y.
		iterator = 0;
		
		//menampilkan string Letter Collected:
		GUI.Label(Tools.ScaledRect(deathScreenLeftTextRect.x, deathScreenLeftTextRect.y + iterator, deathScreenLeftTextRect.width, deathScreenLeftTextRect.height), string.Format("{0}", "Letters Collected:"), leftTextStyle);
		//text menampilkan score dari text letter collected
		GUI.Label(Tools.ScaledRect(deathScreenRightTextRect.x, deathScreenRightTextRect.y + iterator, deathScreenRightTextRect.width, deathScreenRightTextRect.height), string.Format("{0}", textvalue.instance.alphabetcollected), rightTextStyle);
		iterator += deathScreenTextPadding;
		
		//menampilkan string time
		GUI.Label(Tools.ScaledRect(deathScreenLeftTextRect.x, deathScreenLeftTextRect.y + iterator, deathScreenLeftTextRect.width, deathScreenLeftTextRect.height), string.Format("{0}", "Time:"), leftTextStyle);
		//Menampilkan score dari waktu terkumpul 
		GUI.Label(Tools.ScaledRect(deathScreenRightTextRect.x, deathScreenRightTextRect.y + iterator, deathScreenRightTextRect.width, deathScreenRightTextRect.height), string.Format("{0}", timer.instance.texttime), rightTextStyle);
		
		
		iterator += deathScreenTextPadding;

		// The skin is switched back so the social buttons use the in-game look.
		GUI.skin = inGameSkin;
		
		//Scaling letter dan time texnya
		if (Screen.height <= 520) {
			GUI.skin.button.fontSize = 25;
			GUI.skin.label.fontSize = 25;
		} else if (Screen.height <= 1200) {
			GUI.skin.button.fontSize = 50;
			GUI.skin.label.fontSize = 50;
		} else if (Screen.height >= 2000) {
			GUI.skin.button.fontSize = 50;
			GUI.skin.label.fontSize = 50;
		} else {
			GUI.skin.button.fontSize = 55;
			GUI.skin.label.fontSize = 55;
		}
		
		//membuat tombol share ke online social
		DrawSocialButtons();
	}
	
	//membuat string button share ke online social
	void DrawSocialButtons() {
		//Memanggil share ke fungsi twitter
		if (AudioController.ButtonSound(Tools.ScaleRect(deathScreenTwitterRect), deathScreenTwitterButton)) {
			TwitterShareOnClicked();
		}
		
		//Memanggil share ke fungsi facebook
		if (AudioController.ButtonSound(Tools.ScaleRect(deathScreenFacebookRect), deathScreenFacebookButton)) {
			FacebookShareOnClicked();
		}
	}
	#endregion
	
	#region Pause Menu
	/// <summary>
	/// handleTap false lets the menu draw without acting on presses; buttons still render, with a
	/// white pressed colour instead of dark red.
	/// </summary>
	void DrawPauseMenu(bool handleTap) {
		GUI.skin = menuSkin;
		
		//scaling pada pause menu
		if (Screen.height <= 520) {
			GUI.skin.button.fontSize = 25;
			GUI.skin.label.fontSize = 25;
		} else if (Screen.height <= 1200) {
			GUI.skin.button.fontSize = 50;
			GUI.skin.label.fontSize = 50;
		} else if (Screen.height >= 2000) {
			GUI.skin.button.fontSize = 50;
			GUI.skin.label.fontSize = 50;
		} else {
			GUI.skin.button.fontSize = 55;
			GUI.skin.label.fontSize = 55;
		}
		
		GUIStyle pauseButtonStyle = new GUIStyle(GUI.skin.button);
		pauseButtonStyle.active.textColor = (!handleTap) ? Color.white : new Color(0.2f, 0, 0);
		
		float iterator = 0;
		
		//membuat tombol pada kata Resume
		if (AudioController.ButtonSound(Tools.ScaledRect(pauseButtonsPos.x, pauseButtonsPos.y + iterator, buttonsSize.x, buttonsSize.y), "Resume", pauseButtonStyle) && handleTap) {
			GameController.Resume();
		}
		iterator += buttonsPaddingY;
		
		//membuat tombol pada kata New Game
		if (AudioController.ButtonSound(Tools.ScaledRect(pauseButtonsPos.x, pauseButtonsPos.y + iterator, buttonsSize.x, buttonsSize.y), "New Game", pauseButtonStyle) && handleTap) {
			// The reset only runs from the Yes callback of the confirmation dialog.
			pausedMenu.GetComponent<MenuScreen>().ShowDialog(
				"Wise Decision?",
				"Are you sure you want to start a new game?\nYour progress would be lost.",
				MenuScreen.DialogInfo.DialogButtonsType.YesNo,
				() => {
					GameController.Instance.Reset(1);
				}
			);
		}
		iterator += buttonsPaddingY;
		
		//membuat tombol pada kata Main Menu
		if (AudioController.ButtonSound(Tools.ScaledRect(pauseButtonsPos.x, pauseButtonsPos.y + iterator, buttonsSize.x, buttonsSize.y), "Main Menu", pauseButtonStyle) && handleTap) {
			pausedMenu.GetComponent<MenuScreen>().ShowDialog(
				"Wise Decision?",
				"Are you sure you want to return to menu?\nYour progress would be lost.",
				MenuScreen.DialogInfo.DialogButtonsType.YesNo,
				() => {
					GameController.Instance.Reset(0);
				}
			);
		}
		
		//membuat text pada pause menu
		GUIStyle leftTextStyle = new GUIStyle {
			font = menuSkin.font,
			alignment = TextAnchor.MiddleRight,
			normal = {
				textColor = new Color(1, 1, 1)
			}
		};
		
		GUIStyle rightTextStyle = new GUIStyle {
			font = (Resources.Load("Mido-score") as Font),
			alignment = TextAnchor.MiddleLeft,
			normal = {
				textColor = Color.yellow
			}
		};
		
		//scaling pada pause menu
		if (Screen.height <= 520) {
			rightTextStyle.fontSize = 15;
			leftTextStyle.fontSize = 15;
		} else if (Screen.height <= 1200) {
			rightTextStyle.fontSize = 37;
			leftTextStyle.fontSize = 37;
		} else if (Screen.height >= 2000) {
			rightTextStyle.fontSize = 42;
			leftTextStyle.fontSize = 42;
		} else {
			rightTextStyle.fontSize = 47;
			leftTextStyle.fontSize = 47;
		}

		iterator = 0;
		//membuat string Letters Collected
		GUI.Label(Tools.ScaledRect(pauseMenuLeftTextRect.x, pauseMenuLeftTextRect.y + iterator, pauseMenuLeftTextRect.width, pauseMenuLeftTextRect.height), string.Format("{0}", "Letters Collected:"), leftTextStyle);
		//Menambilkan score yg terkumpul
		GUI.Label(Tools.ScaledRect(pauseMenuRightTextRect.x, pauseMenuRightTextRect.y + iterator, pauseMenuRightTextRect.width, pauseMenuRightTextRect.height), string.Format("{0}", textvalue.instance.alphabetcollected), rightTextStyle);
		iterator += pauseMenuTextPadding;
		
		//membuat score pada pause menu saat di pausekan
		GUI.Label(Tools.ScaledRect(pauseMenuLeftTextRect.x, pauseMenuLeftTextRect.y + iterator, pauseMenuLeftTextRect.width, pauseMenuLeftTextRect.height), string.Format("{0}", "Score:"), leftTextStyle);
		GUI.Label(Tools.ScaledRect(pauseMenuRightTextRect.x, pauseMenuRightTextRect.y + iterator, pauseMenuRightTextRect.width, pauseMenuRightTextRect.height), string.Format("{0}", StatsController.Instance.Score), rightTextStyle);
		iterator += pauseMenuTextPadding;
	}
	#endregion
	
	//membuat InGam dan tombol pause
	void DrawInGameMenu() {
		GUI.skin = inGameSkin;//pemanggilan pada pengganti desain menu
		
		//NOTE: Scaling
		if (Screen.height <= 520) {
			GUI.skin.button.fontSize = 25;
			GUI.skin.label.fontSize = 25;
		} else if (Screen.height <= 1200) {
			GUI.skin.button.fontSize = 50;
			GUI.skin.label.fontSize = 50;
		} else if (Screen.height >= 2000) {
			GUI.skin.button.fontSize = 50;
			GUI.skin.label.fontSize = 50;
		} else {
			GUI.skin.button.fontSize = 55;
			GUI.skin.label.fontSize = 55;
		}
		
		//memanggil string pause
		if (AudioController.ButtonSound(Tools.ScaleRect(pauseButtonRect), pauseButton)) {
			GameController.Pause();
		}
		
		//membuat Bar untuk meningkatkan score alcohol dan menampilkan icon power up pada InGameScreen
		if (!GameController.IsSurvival) {
			PowerUp powerUp = PersonController.Instance.GetComponent<PowerUp>();
			if (powerUp != null) {
				switch(powerUp.powerUpType) {
				case PowerUp.PowerUpType.GoldenStaff:
					AudioController.ButtonSound(Tools.ScaledRect(powerUpIconRect.x, powerUpIconRect.y, powerUpIconRect.width, powerUpIconRect.height), goldenStaffIcon);
					break;
				case PowerUp.PowerUpType.WormHole:
					AudioController.ButtonSound(Tools.ScaledRect(powerUpIconRect.x, powerUpIconRect.y, powerUpIconRect.width, powerUpIconRect.height), wormholeIcon);
					break;
				case PowerUp.PowerUpType.WineBooster:
					AudioController.ButtonSound(Tools.ScaledRect(powerUpIconRect.x, powerUpIconRect.y, powerUpIconRect.width, powerUpIconRect.height), wineBoosterIcon);
					break;
				case PowerUp.PowerUpType.TigerClaw:
					AudioController.ButtonSound(Tools.ScaledRect(powerUpIconRect.x, powerUpIconRect.y, powerUpIconRect.width, powerUpIconRect.height), tigerClawIcon);
					break;
				}
			}
		} else {
			AudioController.ButtonSound(Tools.ScaledRect(bottleIconRect.x, bottleIconRect.y, bottleIconRect.width, bottleIconRect.height), bottleIcon);
		}
		
	}
	
	#region Share on facebook and twitter
	void FacebookShareOnClicked(){
		FacebookShowPostMessageDialog();
	}
	
	//Fungsi untuk membuat shere di social
	void TwitterShareOnClicked(){
		TwitterComposeTweet();
	}
	
	// The run's score, as shared on the services' web share pages.
	static string ShareMessage {
		get { return string.Format("I scored {0:N0} points. Can you beat it?", StatsController.Instance.Score); }
	}
	
	//FB login
	static void OnFacebookLogin() {
		FacebookShowPostMessageDialog();
	}
	
	//Untuk membuat string facebook share pada social 
	public static void FacebookShowPostMessageDialog() {
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?quote=" + Uri.EscapeDataString(ShareMessage));
	}
	
	
	void OnFacebookMessageSent(string url) {
		
	}
	
	//twitter login
	static void OnTwitterLogin() {
		TwitterComposeTweet();
	}
	
	//membuat string tweet share pada social
	public static void  TwitterComposeTweet() {
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString(ShareMessage));
	}

	//Fungsi untuk membuat tweet share
	public void OnTwitterMessageSent() {
	}
	#endregion
}
