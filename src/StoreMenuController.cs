/*
 * Runs an in-game store menu drawn with Unity's immediate-mode GUI, where coins are spent on
 * power-up upgrades and vehicles and real-money coin packs are bought through Google in-app
 * billing. Start builds the static StoreButton list, hands it the inspector skins, fonts and
 * textures, and wires each button's buy and select events back to this controller. On each GUI
 * pass OnGUI draws the header, and MenuScreen calls DisplayContent to lay out the power-up and
 * vehicle rows. Purchases are persisted in PlayerPrefs under keys made from a button Id plus a
 * suffix, such as "HoverBoardIsBought", and InitButtons and IsVehicleBought read those same keys
 * back.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class StoreMenuController : MonoBehaviour {
    public enum StoreMenuButtonType {
        PowerUp,
        Vehicle,
        Location,
        UnlockA2Z
    }
    public const string GoldenStaffButtonId = "GoldenStaff";
    public const string WormHoleButtonId = "WormHole";
    public const string WineBoosterButtonId = "WineBooster";
    public const string TigerClawButtonId = "TigerClaw";
    public const string TheFatDragonButtonId = "TheFatDragon";
    public const string HoverBoardButtonId = "HoverBoard";
    public const string StolenCapeButtonId = "StolenCape";
    public const string UFOFromPlutoButtonId = "UFOFromPluto";
    public const string SurvivalModeButtonId = "SurvivalMode";

    public const string LevelPlayerPrefsPrefix = "Level";
    public const string BottlesCountPlayerPrefsPrefix = "BottlesCount";
    public const string IsBoughtPlayerPrefsPostfix = "IsBought";
    public const string PlayerVehicleKey = "PlayerVehicle";

    /// <summary>
    /// Number of coins credited when a purchase of UpgradeEverythingInAppPurchaseId succeeds; the
    /// banner button in OnGUI starts that purchase.
    /// </summary>
    private const int UpgradeEverythingBottlesQuantity = 7500;
    public const int MaxPowerUpLevel = 5;

    private static string UpgradeEverythingInAppPurchaseId = "com.abc.endlessrun.7500b";
    private static string UpgradeEverythingInAppPurchaseId1 = "com.abc.endlessrun.45000";
    private static string UpgradeEverythingInAppPurchaseId2 = "com.abc.endlessrun.180000";
    private static string UpgradeEverythingInAppPurchaseId3 = "com.abc.endlessrun.500000";
    private static string UpgradeEverythingInAppPurchaseId4 = "com.abc.endlessrun.1200000";
    private static string RemoveAddsID = "com.abc.endlessrun.removeadds";
    private static string CharUnlock = "com.abc.endlessrun.charunlock";
    private static string AlphabetUnlock = "com.abc.endlessrun.unlockallalphabet";
    private static string[] InAppPurchaseIds = new string[] { RemoveAddsID, UpgradeEverythingInAppPurchaseId, UpgradeEverythingInAppPurchaseId1, UpgradeEverythingInAppPurchaseId2, UpgradeEverythingInAppPurchaseId3, UpgradeEverythingInAppPurchaseId4, CharUnlock, AlphabetUnlock };
    /// <summary>
    /// Indexed by a power-up's current level to give the price of its next upgrade, so its length
    /// matches MaxPowerUpLevel; a level-0 item costs 1000, a level-4 item costs 15000.
    /// </summary>
    private static readonly int[] PowerUpUpgradePrices = { 1000, 3000, 8000, 10000, 15000 };
	
	public GUISkin menuSkin;
    public GUISkin inGameSkin;
    public GUISkin optionsSkin;

    public Font bottlesFont;
    public Font buttonNameFont;
    public Font descriptionFont;
	
	public Rect bottlesRect;
	public Rect bottlesIconRect;
	public Rect getBottlesButtonRect;
	public Rect backButtonRect;
	public Rect bannerRect;

	public Rect labelsRect;
    /// <summary>
    /// Layout used by a store row while it is not checked; buttonsCheckedInfo below is the layout
    /// for the checked row.
    /// </summary>
    public StoreButtonInfo buttonsInfo;
    public StoreButtonInfo buttonsCheckedInfo;
	public float labelsTopPadding;
	public float labelsBottomPadding;
	public float buttonsPadding;
	
    public Texture2D buttonBackground;
    public Texture2D iconBackground;
    public Texture2D bottleIcon;
    public Texture2D levelIconOn;
    public Texture2D levelIconOff;
    public Texture2D bannerTexture;
    public static bool GameScrollArrow = false;
    public GUIStyle customGUIStyle;
    #region Vehicle
    /// <summary>
    /// Vehicles with no case in the switch, such as TheFatDragon or None, keep a null id and count
    /// as bought. The others read "&lt;Id&gt;IsBought", which MarkItemAsBought writes as 1, so
    /// HoverBoard is bought when "HoverBoardIsBought" is nonzero.
    /// </summary>
    public static bool IsVehicleBought(PersonController.PlayerVehicle vehicle) {
        string buttonId = null;
        switch (vehicle) {
            case PersonController.PlayerVehicle.HoverBoard:
                buttonId = HoverBoardButtonId;
                break;
            case PersonController.PlayerVehicle.StolenCape:
                buttonId = StolenCapeButtonId;
                break;
            case PersonController.PlayerVehicle.UFOFromPluto:
                buttonId = UFOFromPlutoButtonId;
                break;
        }
        
        return buttonId == null || PlayerPrefs.GetInt(buttonId + IsBoughtPlayerPrefsPostfix) != 0;
    }
    #endregion
    #region Unity Methods
    private void Start() {
        // Set on entering the store and cleared when Back returns to the death screen.
        GameScrollArrow = true;
		// MenuScreen calls DisplayContent from inside its scroll view, so the rows scroll while
		// the header drawn in OnGUI stays fixed.
		GetComponent<MenuScreen>().OnScrollViewGUI += DisplayContent;

        // Initialize buttons
        StoreButton.InitButtons();
        // InitButtons has to run first because it creates StoreButton.Instance, the container
        // whose Buttons list is iterated here.
        foreach (StoreButton button in StoreButton.Instance.Buttons) {
            button.ButtonBackground = buttonBackground;
            button.MenuSkin = menuSkin;
            button.Info = buttonsInfo;
            button.CheckedInfo = buttonsCheckedInfo;
            button.OptionsSkin = optionsSkin;
            button.InGameSkin = inGameSkin;
            button.ButtonNameFont = buttonNameFont;
            button.DescriptionFont = descriptionFont;
            button.IconBackground = iconBackground;
            button.BottleIcon = bottleIcon;
            button.LevelIconOn = levelIconOn;
            button.LevelIconOff = levelIconOff;
            // Each button raises these events from DisplayButton, and this controller decides what
            // a purchase or a selection does.
            button.OnBuyButtonClicked += OnBuyButtonClicked;
            button.OnStoreItemSelected += OnStoreItemSelected;
        }
    }
	
	private void Update() {
	}

    private void OnGUI() {
        // A depth of 0 is the default GUI depth, so this header is drawn in the same layer as
        // other default-depth OnGUI scripts.
        GUI.depth = 0;
		// The invisible banner button, drawn with customGUIStyle, starts a real-money purchase of
		// the first coin pack.
		if(AudioController.ButtonSound(Tools.ScaleRect(bannerRect), string.Empty, this.customGUIStyle))
        {
            BuyBottles(UpgradeEverythingInAppPurchaseId);
        }
		GUI.skin = menuSkin;
		
		var style = new GUIStyle {
			font = bottlesFont,
			fontSize = 45,
			alignment = TextAnchor.MiddleLeft,
            normal = { textColor = new Color(1f,1f,1f) }
		};
        // "{0:N0}" adds group separators, so a total of 12345 shows as "12,345" under an English
        // culture.
        GUI.Label(Tools.ScaleRect(bottlesRect), string.Format("{0:N0}", StatsController.Instance.TotalBottles), style);

        var iconStyle = new GUIStyle { normal = { background = bottleIcon } };
        AudioController.ButtonSound(Tools.ScaleRect(bottlesIconRect), string.Empty, iconStyle);
        
        if (AudioController.ButtonSound(Tools.ScaleRect(getBottlesButtonRect), "Get coins")) {
            SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.BottlesMenu);
        }
		
        // Leaving the store clears the checked row first so it does not stay highlighted next
        // time. Where Back goes depends on whether a run is in progress: the death screen if one
        // is, otherwise the main menu.
        if (AudioController.ButtonSound(Tools.ScaleRect(backButtonRect, true, false), "Back")) {
            StoreButton.Instance.UncheckAll();
            if (UIController.GameRunning)
            {
                GameScrollArrow = false;
                SelectModeSceneController.Instance.HideMenu(SelectModeSceneController.UIType.StoreMenu);
			    UIController.Instance.SetUiType(UIController.UIType.DeathScreen);
            }

            else
            {
                SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.MainMenu);
                Characterselection.instance.selectbutton.SetActive(true);
                Debug.Log("back button is pressed");
            }
		}
		
	}
	#endregion

    private void DisplayContent(bool handleTap) {
		// Running vertical offset, in unscaled units, where the next group of rows starts; each
		// series adds the value DisplayButtonsSeries returns.
		var contentScrollPosition = 0f;
		
        // Power ups
        GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(contentScrollPosition), Screen.width, Screen.height));
		// The same series settings are reused for both groups, so power-ups and vehicles share
		// padding and label layout.
		var buttonsInfo = new MenuScreen.ButtonsSeriesInfo {
			buttonsPadding = new Rect(0, 0, 0, buttonsPadding),
			labelBottomPadding = labelsBottomPadding,
			labelTopPadding = labelsTopPadding,
			labelRect = labelsRect
		};
		// Power-up rows come first. The value returned here pushes the vehicle group below them.
		// The survival-mode button is in neither list, so this method never draws it.
		contentScrollPosition += GetComponent<MenuScreen>().
			DisplayButtonsSeries(string.Empty, StoreButton.Instance.GetButtonsById(new List<string> { GoldenStaffButtonId, WormHoleButtonId, WineBoosterButtonId, TigerClawButtonId }), buttonsInfo, handleTap);
		GUI.EndGroup();
		
        // Vehicles
        GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(contentScrollPosition), Screen.width, Screen.height));
        contentScrollPosition += GetComponent<MenuScreen>().
            DisplayButtonsSeries(string.Empty, StoreButton.Instance.GetButtonsById(new List<string> { TheFatDragonButtonId, HoverBoardButtonId, StolenCapeButtonId, UFOFromPlutoButtonId }), buttonsInfo, handleTap);
        GUI.EndGroup();
    }

    /// <summary>
    /// Routes a buy click by the button's type: power-ups go up one level, and vehicles and
    /// locations are bought once.
    /// </summary>
    private void OnBuyButtonClicked(StoreButton button) {
        switch (button.ButtonType) {
            case StoreMenuButtonType.PowerUp:
                OnUpgradePowerUpButtonClicked(button);
                var powerUpParams = new Dictionary<string, string>();
                powerUpParams.Add("Power up", button.Name);
                powerUpParams.Add(LevelPlayerPrefsPrefix, button.Level.ToString());
                
                break;
            case StoreMenuButtonType.Vehicle:
                OnBuyVehicleButtonClicked(button);
                
                var vehicleParams = new Dictionary<string, string>();
                vehicleParams.Add("Vehicle", button.Name);
                
                break;
            case StoreMenuButtonType.Location:
                OnBuyLocationButtonClicked(button);
                
                var locationParams = new Dictionary<string, string>();
                locationParams.Add("Location", button.Name);
                
                break;
            case StoreMenuButtonType.UnlockA2Z:
                break;
            default:
                break;
        }
    }

    private void OnUpgradePowerUpButtonClicked(StoreButton button) {
        // At MaxPowerUpLevel the click does nothing, so a fully upgraded power-up cannot be
        // charged again.
        if (button.Level < MaxPowerUpLevel) {
			Debug.Log("Distract gems:"+button.BottlesCount);
            // When this returns false nothing changes, and the player is shown a not-enough-coins
            // dialog instead.
            if (StatsController.TakeBottleLikeGameCoins(button.BottlesCount)) {
                button.Level++;
                // Saved as "<Id>Level", for example "GoldenStaffLevel", which InitButtons reads on
                // the next start.
                PlayerPrefs.SetInt(button.Id + LevelPlayerPrefsPrefix, button.Level);

                // Applies the new level to the gameplay duration of this power-up type right away.
                PowerUp.SetPowerUpDurationTimeForPowerUpType(button.PowerUpType, button.Level);
                
                // Trace from level 0: the prices go 1000, 3000, 8000, 10000, 15000. The fifth
                // purchase brings Level to 5, so the item is marked bought and its achievement is
                // reported. The else branch only runs for levels 1 to 4, so the array index stays
                // in range.
                if (button.Level >= MaxPowerUpLevel) {
                    MarkItemAsBought(button);
                    ReportButtonAchievement(button);
                }
                else {
                    button.BottlesCount = PowerUpUpgradePrices[button.Level];
                    // The next price is saved as "<Id>BottlesCount", so the raised price survives
                    // a restart.
                    PlayerPrefs.SetInt(button.Id + BottlesCountPlayerPrefsPrefix, button.BottlesCount);
                }
            }
            else {
				GetComponent<MenuScreen>().ShowDialog("Get coins", "Sorry, you have too few coins to purchase the item.", MenuScreen.DialogInfo.DialogButtonsType.Ok);
			}
        }
    }
    private static void ReportButtonAchievement(StoreButton button) {
        // Items without an achievement, such as TheFatDragon and the survival-mode entry, are
        // skipped.
        if(button.AchievementId != null) {
            AchievementsController.ReportAchievement(button.AchievementId);
        }
    }

    private void OnBuyVehicleButtonClicked(StoreButton button) {
        // A vehicle is paid for once and then becomes the active vehicle in the same click.
        if (StatsController.TakeBottleLikeGameCoins(button.BottlesCount)) {
            MarkItemAsBought(button);
            SelectPlayerVehicle(button);
            ReportButtonAchievement(button);
        }
        else {
			GetComponent<MenuScreen>().ShowDialog("Get coins", "Sorry, you have too few coins to purchase the item.", MenuScreen.DialogInfo.DialogButtonsType.Ok);
		}
    }

    private void OnBuyLocationButtonClicked(StoreButton button) {
        if (StatsController.TakeBottleLikeGameCoins(button.BottlesCount)) {
            MarkItemAsBought(button);
        }
        else {
			GetComponent<MenuScreen>().ShowDialog("Get coins", "Sorry, you have too few coins to purchase the item.", MenuScreen.DialogInfo.DialogButtonsType.Ok);
		}
    }

    /// <summary>
    /// Tapping a row only raises this for items that are already bought, and only vehicles react,
    /// by becoming the active vehicle.
    /// </summary>
    private static void OnStoreItemSelected(StoreButton button) {
        if (button.ButtonType == StoreMenuButtonType.Vehicle) {
            SelectPlayerVehicle(button);
        }
    }

    /// <summary>
    /// Sets the in-memory flag and the persisted "&lt;Id&gt;IsBought" = 1 together, so the UI and
    /// IsVehicleBought agree. Checked state is then cleared on all rows.
    /// </summary>
    private static void MarkItemAsBought(StoreButton button) {
        button.IsBought = true;
        PlayerPrefs.SetInt(button.Id + IsBoughtPlayerPrefsPostfix, 1);
        StoreButton.Instance.UncheckAll();
    }
    private static void SelectPlayerVehicle(StoreButton button) {
        // Only the enum value is saved.
        PlayerPrefs.SetInt(PlayerVehicleKey, (int)button.PlayerVehicle);
        // The other rows are unselected before this one is marked, so the "Active" label in
        // DisplayButton follows the last vehicle chosen.
        StoreButton.Instance.UnselectAll();
        button.IsSelected = true;
    }
    #region Get Bottles

    /// <summary>
    /// While the billing inventory query has not finished, the user gets a warning and the query is
    /// started again. The purchase is not attempted, so a later tap is needed.
    /// </summary>
    private void BuyBottles(string prod_id) {
		if (!AndroidIAP.queryInventoryDone) {
			GetComponent<MenuScreen>().ShowDialog("Warning!", "Sorry, your account is not adjusted to do payments.", MenuScreen.DialogInfo.DialogButtonsType.Ok);
			AndroidIAP._instance.QueryInventoryFunction();
			return;
		}
		// With no network, the request is simply not sent and no message is shown.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			GoogleIAB.purchaseProduct(prod_id, "1");
		}
	}

	/// <summary>
	/// Subscribing in OnEnable and unsubscribing in OnDisable stops a disabled store from receiving
	/// purchase callbacks and avoids adding the handler twice when the object is re-enabled.
	/// </summary>
	private void OnEnable() {
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
	}

	private void OnDisable() {
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
	}

	private void purchaseSucceededEvent(GooglePurchase purchase) {
		// A successful purchase of the coin pack credits 7500 coins and then consumes the product,
		// which in Google billing makes the same product purchasable again.
		if (purchase.productId == UpgradeEverythingInAppPurchaseId) {
			AddBottlesToTotalBottlesCount(UpgradeEverythingBottlesQuantity);
			GoogleIAB.consumeProduct(purchase.productId);
		}
	}

	private static void AddBottlesToTotalBottlesCount(int addBottleCount) {
		StatsController.Instance.BuyBottleOnStore(addBottleCount);
	}
    #endregion
    
	#region Store Button Types
    /// <summary>
    /// One store row, and also, through the static Instance, the container whose Buttons list holds
    /// every row. Instance is rebuilt by InitButtons.
    /// </summary>
    private class StoreButton : MenuListButton {
        public GUISkin InGameSkin { get; set; }

        public static StoreButton Instance;
        public static bool GameScrollArrow = false;

        public delegate void StoreButtonEventsHandler(StoreButton button);
        public event StoreButtonEventsHandler OnBuyButtonClicked;
        public event StoreButtonEventsHandler OnStoreItemSelected;

        public StoreMenuButtonType ButtonType { get; set; }
        /// <summary>
        /// Sets PlayerVehicle value which should have Vehicle ButtoType.
        /// </summary>
        public PersonController.PlayerVehicle PlayerVehicle { get; set; }
        /// <summary>
        /// Sets PowerUpType value which should have PowerUp ButtoType.
        /// </summary>
        public PowerUp.PowerUpType PowerUpType { get; set; }
        public int BottlesCount { get; set; }
        public int Level { get; set; }
        public string AchievementId { get; set; }
        public GUISkin OptionsSkin { get; set; }
        public Font DescriptionFont { get; set; }
        public Texture2D IconBackground { get; set; }
        public Texture2D Icon { get; set; }
        public Texture2D BottleIcon { get; set; }
        public Texture2D LevelIconOn { get; set; }
        public Texture2D LevelIconOff { get; set; }

        public static void InitButtons() {
			// Builds every row from persisted state. Power-ups default to level 0 at the first
			// upgrade price when no keys exist. Vehicles have fixed prices, and TheFatDragon is
			// always bought and free. Level -1 marks items without a level bar.
			Instance = new StoreButton {
				Buttons = new List<MenuListButton>{
                    new StoreButton {
                        // Each Id is also the prefix of this item's PlayerPrefs keys, for example
                        // "GoldenStaffLevel", "GoldenStaffBottlesCount" and "GoldenStaffIsBought".
                        Id = GoldenStaffButtonId,
                        Name = "Magnet",
                        ButtonType = StoreMenuButtonType.PowerUp,
                        PowerUpType = PowerUp.PowerUpType.GoldenStaff,
                        PlayerVehicle = PersonController.PlayerVehicle.None,
                        BottlesCount = PlayerPrefs.GetInt("GoldenStaffBottlesCount", PowerUpUpgradePrices[0]),
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("GoldenStaffIsBought")),
                        IsSelected = false,
                        Description = "Increase duration of Magnet",
                        Level = PlayerPrefs.GetInt("GoldenStaffLevel", 0),
                        AchievementId = "in.ellavel.gangnamrun.fullyupgrademagnet",
                        Icon = Resources.Load("icon-golden-staff") as Texture2D
                    },
                    new StoreButton {
                        Id = WormHoleButtonId,
                        Name = "Ruff Rider",
                        ButtonType = StoreMenuButtonType.PowerUp,
                        PowerUpType = PowerUp.PowerUpType.WormHole,
                        PlayerVehicle = PersonController.PlayerVehicle.None,
                        BottlesCount = PlayerPrefs.GetInt("WormHoleBottlesCount", PowerUpUpgradePrices[0]),
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("WormHoleIsBought")),
                        IsSelected = false,
                        Description = "Increase duration of Ruff Rider",
                        Level = PlayerPrefs.GetInt("WormHoleLevel", 0),
                        AchievementId = "in.ellavel.gangnamrun.fullyupgradedoodledoo",
                        Icon = Resources.Load("icon-wormhole") as Texture2D
                    },
                    new StoreButton {
                        Id = WineBoosterButtonId,
                        Name = "Big Bite",
                        ButtonType = StoreMenuButtonType.PowerUp,
                        PowerUpType = PowerUp.PowerUpType.WineBooster,
                        PlayerVehicle = PersonController.PlayerVehicle.None,
                        BottlesCount = PlayerPrefs.GetInt("WineBoosterBottlesCount", StoreMenuController.PowerUpUpgradePrices[0]),
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("WineBoosterIsBought")),
                        IsSelected = false,
                        Description = "Increase duration of Big Bite",
                        Level = PlayerPrefs.GetInt("WineBoosterLevel", 0),
                        AchievementId = "in.ellavel.gangnamrun.fullyupgrade2xbigbite",
                        Icon = Resources.Load("icon-megabottle") as Texture2D
                    },
                    new StoreButton {
                        Id = TigerClawButtonId,
                        Name = "Shield",
                        ButtonType = StoreMenuButtonType.PowerUp,
                        PowerUpType = PowerUp.PowerUpType.TigerClaw,
                        PlayerVehicle = PersonController.PlayerVehicle.None,
                        BottlesCount = PlayerPrefs.GetInt("TigerClawBottlesCount", StoreMenuController.PowerUpUpgradePrices[0]),
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("TigerClawIsBought")),
                        IsSelected = false,
                        Description = "Increase duration of Shield",
                        Level = PlayerPrefs.GetInt("TigerClawLevel", 0),
                        AchievementId = "in.ellavel.gangnamrun.fullyupgradeshield",
                        Icon = Resources.Load("icon-lion") as Texture2D
                    },
                    new StoreButton {
                        Id = TheFatDragonButtonId,
                        Name = "Catch Me If YOu Can",
                        ButtonType = StoreMenuButtonType.Vehicle,
                        PowerUpType = PowerUp.PowerUpType.None,
                        PlayerVehicle = PersonController.PlayerVehicle.TheFatDragon,
                        BottlesCount = 0,
                        IsBought = true,
                        IsSelected = false,
                        Description = "Die once and start again",
                        Level = -1,
                        AchievementId = null,
                        Icon = Resources.Load("icon-dragon") as Texture2D
                    },
                    new StoreButton {
                        Id = HoverBoardButtonId,
                        Name = "Magic Of Hawk",
                        ButtonType = StoreMenuButtonType.Vehicle,
                        PowerUpType = PowerUp.PowerUpType.None,
                        PlayerVehicle = PersonController.PlayerVehicle.HoverBoard,
                        BottlesCount = 25000,
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("HoverBoardIsBought")),
                        IsSelected = false,
                        Description = "2 Lives for Hawk",
                        Level = -1,
                        AchievementId = "in.ellavel.gangnamrun.unlockhoverboard",
                        Icon = Resources.Load("icon-hoverboard") as Texture2D
                    },
                    new StoreButton {
                        Id = StolenCapeButtonId,
                        Name = "Super Hawk",
                        ButtonType = StoreMenuButtonType.Vehicle,
                        PowerUpType = PowerUp.PowerUpType.None,
                        PlayerVehicle = PersonController.PlayerVehicle.StolenCape,
                        BottlesCount = 30000,
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("StolenCapeIsBought")),
                        IsSelected = false,
                        Description = "3 Lives for hawk",
                        Level = -1,
                        AchievementId = "in.ellavel.gangnamrun.unlockstolencape",
                        Icon = Resources.Load("icon-stolencape") as Texture2D
                    },
                    new StoreButton {
                        Id = UFOFromPlutoButtonId,
                        Name = "Desert King",
                        ButtonType = StoreMenuButtonType.Vehicle,
                        PowerUpType = PowerUp.PowerUpType.None,
                        PlayerVehicle = PersonController.PlayerVehicle.UFOFromPluto,
                        BottlesCount = 45000,
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("UFOFromPlutoIsBought")),
                        IsSelected = false,
                        Description = "5 Lives for hawk",
                        Level = -1,
                        AchievementId = "in.ellavel.gangnamrun.unlockufofrompluto",
                        Icon = Resources.Load("icon-ufo") as Texture2D
                    },                    
					new StoreButton {
						Id = SurvivalModeButtonId,
						Name = "Unlock All Alphabet",
						ButtonType = StoreMenuButtonType.UnlockA2Z,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.None,
						BottlesCount = 0,
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("SurvivalModeIsBought")),
						IsSelected = false,
						Description = "Get all alphabet from A to Z ",
						Level = -1,
						AchievementId = null,
						Icon = Resources.Load("icon-survival") as Texture2D
					}
				}
			};
		}
		
        /// <summary>
        /// Draws one row at vertical offset padding, which is added to every rect's y. Buy clicks
        /// and row taps are reported through the events rather than acted on here.
        /// </summary>
        public override void DisplayButton(float padding, bool handleTap) {
            var fontSize = 0;
            
            // Font size steps with screen height: up to 520 gives 30, up to 1200 gives 40, 2000
            // and above gives 60, and any height from 1201 to 1999, for example 1500, gives 45.
            if (Screen.height <= 520) {
                fontSize = 30;
            }
            else if (Screen.height <= 1200) {
                fontSize = 40;
            }
            else  if (Screen.height >= 2000) {
                fontSize = 60;
            }
            else {
                fontSize = 45;
            }
            GUI.skin = MenuSkin;

            // Info and CheckedInfo hold the inspector StoreButtonInfo values as the base
            // ButtonInfo type, so they are cast back to reach the store-specific rects.
            var currentInfo = IsChecked ? (StoreButtonInfo)CheckedInfo : (StoreButtonInfo)Info;

            // A copy of the options skin's button style, so changing the font and top padding here
            // does not change the shared skin.
            var buyButtonStyle = new GUIStyle(OptionsSkin.button);
            buyButtonStyle.font = ButtonNameFont;
            buyButtonStyle.padding.top = 2;
            // This invisible buy area is drawn before the row background, which overlaps it, so it
            // gets the click first.
            if (AudioController.ButtonSound(Tools.ScaledRect(currentInfo.buyButtonRect.x, currentInfo.buyButtonRect.y + padding, currentInfo.buyButtonRect.width, currentInfo.buyButtonRect.height), string.Empty, buyButtonStyle)) {
                Debug.Log("Buy button '" + Name + "' clicked");
                if (OnBuyButtonClicked != null) {
                    OnBuyButtonClicked(this);
                }
            }

            var backgroundStyle = new GUIStyle();
            backgroundStyle.normal.background = ButtonBackground;

            if (AudioController.ButtonSound(Tools.ScaledRect(currentInfo.backgroundRect.x, currentInfo.backgroundRect.y + padding, currentInfo.backgroundRect.width, currentInfo.backgroundRect.height, true, false), string.Empty, backgroundStyle)) {
                // When handleTap is false the background still draws, but taps do not change the
                // checked row.
                if (handleTap) {
                    Instance.UncheckAll();
                    SetChecked(this);
                    
                    if (IsBought && OnStoreItemSelected != null) {
                        OnStoreItemSelected(this);
                    }
                }
            }
			
			
            // The "Buy" label is drawn again over the same rect, and only for items not yet
            // bought.
            if (!IsBought) {
                AudioController.ButtonSound(Tools.ScaledRect(currentInfo.buyButtonRect.x, currentInfo.buyButtonRect.y + padding, currentInfo.buyButtonRect.width, currentInfo.buyButtonRect.height), "Buy", buyButtonStyle);
            }
            
            if (Icon != null) {
                var iconStyle = new GUIStyle();
                iconStyle.normal.background = Icon;
                AudioController.ButtonSound(Tools.ScaledRect(currentInfo.iconRect.x, currentInfo.iconRect.y + padding, currentInfo.iconRect.width, currentInfo.iconRect.height), string.Empty, iconStyle);
            }
            
            var style = new GUIStyle {
                font = ButtonNameFont,
                fontSize = fontSize,
                alignment = TextAnchor.MiddleLeft,
                normal = { textColor = new Color(1f,1f,1f) }
            };
            GUI.Label(Tools.ScaledRect(currentInfo.nameRect.x, currentInfo.nameRect.y + padding, currentInfo.nameRect.width, currentInfo.nameRect.height), Name, style);

            // Price text is 80% of the name size, so 45 becomes 36.
            var bottlesStyle = new GUIStyle {
                font = InGameSkin.font,
                fontSize = (int)(fontSize * 0.8f),
                alignment = TextAnchor.MiddleRight,
                normal = { textColor = !IsBought ? new Color(1,1,1) : new Color(1,1,1) }
            };
			// Unbought items show their coin price, except the survival-mode entry, which shows a
			// fixed price string. Bought items show "Active" while selected and "Bought"
			// otherwise.
			string count;
			if (!IsBought) {
				if(Id != SurvivalModeButtonId)
				{count = string.Format("{0:N0}", BottlesCount);}
				else
					count = "4.99$";
				}
			else if (IsSelected) {count = "Active";}
			else {count = "Bought";}
            GUI.Label(Tools.ScaledRect(currentInfo.bottlesRect.x, currentInfo.bottlesRect.y + padding, currentInfo.bottlesRect.width, currentInfo.bottlesRect.height), count, bottlesStyle);

            if (!IsBought) {
                var bottleIconStyle = new GUIStyle();
                bottleIconStyle.normal.background = BottleIcon;
                AudioController.ButtonSound(Tools.ScaledRect(currentInfo.bottleIconRect.x, currentInfo.bottleIconRect.y + padding, currentInfo.bottleIconRect.width, currentInfo.bottleIconRect.height), string.Empty, bottleIconStyle);
            }

            // Only power-ups have a level of 0 or more. All MaxPowerUpLevel pips are drawn, and a
            // pip is lit when its index is below Level, so level 3 lights pips 0 to 2 and leaves 3
            // and 4 off.
            if (Level > -1) {
                for (var i = 0; i != MaxPowerUpLevel; i++) {
                    var levelStyle = new GUIStyle();
                    levelStyle.normal.background = i <= Level - 1 ? LevelIconOn: LevelIconOff;
                    AudioController.ButtonSound(Tools.ScaledRect(currentInfo.levelIconRect.x + i * currentInfo.levelIconPaddingX, currentInfo.levelIconRect.y + padding, currentInfo.levelIconRect.width, currentInfo.levelIconRect.height), string.Empty, levelStyle);
                }
            }

            // Items without levels always show their description. Power-ups show it only while
            // their row is checked.
            if (Level == -1 || IsChecked) {
                var descriptionStyle = new GUIStyle {
                    font = DescriptionFont,
                    fontSize = 30,
                    alignment = TextAnchor.MiddleLeft,
                    normal = { textColor = new Color(1, 1, 1) }
                };
                // Level-less items always use the unchecked layout's description rect, so their
                // text does not move when the row is checked.
                var descriptionInfo = Level == -1 ? (StoreButtonInfo)Info : currentInfo;
                GUI.Label(Tools.ScaledRect(descriptionInfo.descriptionRect.x, descriptionInfo.descriptionRect.y + padding, descriptionInfo.descriptionRect.width, descriptionInfo.descriptionRect.height), Description, descriptionStyle);
            }
        }
    }
    [Serializable]
    public class StoreButtonInfo : MenuListButton.ButtonInfo {
        public Rect iconRect;
        public Rect iconPadding;
        public Rect iconBackgroundRect;
        public Rect bottlesRect;
        public Rect descriptionRect;
        public Rect bottleIconRect;
        public Rect levelIconRect;
        /// <summary>
        /// Horizontal step between level pips, so pip i is drawn at levelIconRect.x + i *
        /// levelIconPaddingX.
        /// </summary>
        public float levelIconPaddingX;
        public Rect buyButtonRect;
    }
    #endregion
}
