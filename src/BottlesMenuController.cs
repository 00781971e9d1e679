using UnityEngine;
using System.Collections.Generic;
using System;
using Motions;
#if UNITY_IOS
using MiniJSON;
#endif

public class BottlesMenuController : MonoBehaviour
{
	private const string UpgradeEverythingButtonId = "UpgradeEverything";
	private const string UpgradeEverythingButtonId1 = "UpgradeEverything1";
	private const string UpgradeEverythingButtonId2 = "UpgradeEverything2";
	private const string UpgradeEverythingButtonId3 = "UpgradeEverything3";
	private const string UpgradeEverythingButtonId4 = "UpgradeEverything4";
	private const string ShareOnFacebookButtonId = "ShareOnFacebook";
	private const string ShareOnTwitterButtonId = "ShareOnTwitter";
	private const string LikeOnFacebookButtonId = "LikeOnFacebook";
	private const string FollowOnTwitterButtonId = "FollowOnTwitter";
	private const string SubscribeOnYoutubeButtonId = "SubscribeOnYoutube";
	private const string ReviewInAppStoreButtonId = "ReviewInAppStore";

	private const int UpgradeEverythingBottlesQuantity = 7500;
	private const int UpgradeEverythingBottlesQuantity1 = 45000;
	private const int UpgradeEverythingBottlesQuantity2 = 180000;
	private const int UpgradeEverythingBottlesQuantity3 = 500000;
	private const int UpgradeEverythingBottlesQuantity4 = 1200000;
	private const int ShareOnFacebookBottlesQuantity = 500;
	private const int ShareOnTwitterBottlesQuantity = 500;
	private const int LikeOnFacebookBottlesQuantity = 1000;
	private const int FollowOnTwitterBottlesQuantity = 1000;
	private const int SubscribeOnYoutubeBottlesQuantity = 1000;
	private const int ReviewInAppStoreBottlesQuantity = 500;



	private const string IsBoughtPlayerPrefsPrefix = "IsBought";

	private bool fromPurchase = false;
	private bool loading = false;


	public GUISkin menuSkin;
	public GUISkin optionsSkin;
	public GUISkin inGameSkin;
	public Texture2D buttonBackground;
	public BottlesButtonInfo buttonsInfo;
	public Font buttonNameFont;

	public  MenuScreen.ButtonsSeriesInfo seriesInfo;
	public Rect backButtonRect;
	public Rect bannerRect;
	public GUIStyle customGUIStyle;
	private static Dictionary<string, int> bc;

	private static string UpgradeEverythingInAppPurchaseId = "com.solmeren.endlessrun.7500b";
	private static string UpgradeEverythingInAppPurchaseId1 = "com.solmeren.endlessrun.45000";
	private static string UpgradeEverythingInAppPurchaseId2 = "com.solmeren.endlessrun.180000";
	private static string UpgradeEverythingInAppPurchaseId3 = "com.solmeren.endlessrun.500000";
	private static string UpgradeEverythingInAppPurchaseId4 = "com.solmeren.endlessrun.1200000";
	private static string RemoveAddsID = "com.solmeren.endlessrun.removeadds";
	private static string CharUnlock = "com.solmeren.endlessrun.charunlock";
	private static string AlphabetUnlock= "com.solmeren.endlessrun.unlockallalphabet";

	private static string[] InAppPurchaseIds = new string[] 
	{ RemoveAddsID, 
		UpgradeEverythingInAppPurchaseId, 
		UpgradeEverythingInAppPurchaseId1, 
		UpgradeEverythingInAppPurchaseId2, 
		UpgradeEverythingInAppPurchaseId3, 
		UpgradeEverythingInAppPurchaseId4, 
		CharUnlock, 
		AlphabetUnlock
	}; 
	
	private static bool IsIpad()
	{
		return false;

	}


	void Start()	{
		GetComponent<MenuScreen>().OnNonScrollViewGUI += DisplayContent;

		BottlesMenuController.BottlesButton.InitButtons();

		foreach (BottlesMenuController.BottlesButton button in BottlesMenuController.BottlesButton.Instance.Buttons)
		{
			button.ButtonBackground = buttonBackground;
			button.MenuSkin = menuSkin;
			button.Info = buttonsInfo;
			button.CheckedInfo = buttonsInfo;
			button.OptionsSkin = optionsSkin;
			button.InGameSkin = inGameSkin;
			button.ButtonNameFont = buttonNameFont;
			button.BottlesButtonClicked += OnBottlesButtonClicked;
		}
	}

	void OnEnable()	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	void OnDisable() {
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void Update()
	{

	}

	void DisplayContent(	bool handleTap)
	{
		float yPos = 80;

		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(yPos), Screen.width, Screen.height));
		yPos += GetComponent<MenuScreen>().DisplayButtonsSeries(string.Empty, BottlesMenuController.BottlesButton.Instance.GetNonBoughtButtonsById(new List<string>{UpgradeEverythingButtonId, UpgradeEverythingButtonId1, UpgradeEverythingButtonId2, UpgradeEverythingButtonId3, UpgradeEverythingButtonId4}), seriesInfo, handleTap);
		GUI.EndGroup();
	}

	
	void OnGUI()
	{	
		GUI.skin = menuSkin;

		if(AudioController.ButtonSound(Tools.ScaleRect(bannerRect), string.Empty, customGUIStyle))
		{   
			BuyBottles(UpgradeEverythingInAppPurchaseId);
		}
		if(AudioController.ButtonSound(Tools.ScaleRect(backButtonRect, true), "Back"))
		{
			if(!loading)
			{
				BottlesMenuController.BottlesButton.Instance.UncheckAll();
				SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.StoreMenu);
			}
			else
			{
				GetComponent<MenuScreen>().ShowDialog("Warning!", "Purchase in progress.", MenuScreen.DialogInfo.DialogButtonsType.Ok, null, null, null);
			}
		}
	}
	private void OnBottlesButtonClicked(BottlesMenuController.BottlesButton button)
	{
		switch (button.ButtonType)
		{
		case BottlesMenuController.BottlesButtonType.InAppPurchase:

			if(Application.internetReachability != NetworkReachability.NotReachable)
			{
				BuyBottles(button.InAppPurchaseId);
			}

			break;

		case BottlesMenuController.BottlesButtonType.SocialPromotion:
			switch (button.Id)
			{
			case BottlesMenuController.ShareOnFacebookButtonId:
				BottlesMenuController.ShareOnFacebook();
				break;
			case BottlesMenuController.ShareOnTwitterButtonId:
				BottlesMenuController.ShareOnTwitter();
				break;
			case BottlesMenuController.LikeOnFacebookButtonId:
				BottlesMenuController.LikeOnFacebook();
				break;
			case BottlesMenuController.FollowOnTwitterButtonId:
				BottlesMenuController.FollowOnTwitter();
				break;
			case BottlesMenuController.SubscribeOnYoutubeButtonId:
				BottlesMenuController.SubscribeOnYoutube();
				break;
			case BottlesMenuController.ReviewInAppStoreButtonId:
				BottlesMenuController.ReviewInAppStore();
				break;
			}
			break;

		default:
			break;
		}
	}
	
	private void BuyBottles(string prod_id){
		if (!loading)
		{
		if(!AndroidIAP.queryInventoryDone){
						GetComponent<MenuScreen>().ShowDialog("Warning!", "Sorry, your account is not adjusted to do payments.", MenuScreen.DialogInfo.DialogButtonsType.Ok, null, null, null);
			AndroidIAP._instance.QueryInventoryFunction();
			return;
		}
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			loading=true;
				GoogleIAB.purchaseProduct(prod_id, "1");
		}else{
			return;
		}
	}
	}

	private void billingSupportedEvent() {
		Debug.Log("billingSupportedEvent");
	}
	
	private void billingNotSupportedEvent( string error ) {
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	
	private void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature ) {
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	
	private void purchaseSucceededEvent( GooglePurchase purchase ) {
		Debug.Log( "purchaseSucceededEvent: " + purchase );

		Debug.Log ("product id = " + purchase.productId);
		Debug.Log("Purchase successful");

				if(purchase.productId == UpgradeEverythingInAppPurchaseId)
				{
						AddBottlesToTotalBottlesCount (UpgradeEverythingBottlesQuantity);
						StatsController.Instance.SetGameUpgradedToProVersion();
				}
		else
		{
				if(purchase.productId == UpgradeEverythingInAppPurchaseId1)
				{
				AddBottlesToTotalBottlesCount (UpgradeEverythingBottlesQuantity1);
					StatsController.Instance.SetGameUpgradedToProVersion();
				}
				if (purchase.productId == UpgradeEverythingInAppPurchaseId2)
				{
					AddBottlesToTotalBottlesCount (UpgradeEverythingBottlesQuantity2);
					StatsController.Instance.SetGameUpgradedToProVersion();

				}
				if (purchase.productId == UpgradeEverythingInAppPurchaseId3)
				{
					AddBottlesToTotalBottlesCount (UpgradeEverythingBottlesQuantity3);
				
					StatsController.Instance.SetGameUpgradedToProVersion();
				}
				if (purchase.productId == UpgradeEverythingInAppPurchaseId4)
				{
					AddBottlesToTotalBottlesCount (UpgradeEverythingBottlesQuantity4);
					StatsController.Instance.SetGameUpgradedToProVersion();
				}
		}

		loading = false;

		if(purchase.productId != "com.solmeren.endlessrun.removeadds" && purchase.productId != "com.solmeren.endlessrun.charunlock")
		{
			fromPurchase = true;
			GoogleIAB.consumeProduct( purchase.productId );		
			loading=true;
		}
	}
	
	private void purchaseFailedEvent( string error ) {
		Debug.Log( "purchaseFailedEvent: " + error );

		GetComponent<MenuScreen>().ShowDialog("Purchase failed", "The purchase failed.", MenuScreen.DialogInfo.DialogButtonsType.Ok, null, null, null);
		loading=false;
	}
	
	private void consumePurchaseSucceededEvent( GooglePurchase purchase ) {
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		  

		if(fromPurchase)
		{
			GetComponent<MenuScreen>().ShowDialog("Purchase successful", "The purchase was done successfully.", MenuScreen.DialogInfo.DialogButtonsType.Ok, null, null, null);
		}

	   loading=false;
	}
	
	private void consumePurchaseFailedEvent( string error ) {
		if(fromPurchase)
		{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
			GetComponent<MenuScreen>().ShowDialog("Purchase successful", "The purchase was done successfully.", MenuScreen.DialogInfo.DialogButtonsType.Ok, null, null, null);
		}
		loading=false;
	}









	private static void ShareOnFacebook()
	{
	}
	
	private static void ShareOnTwitter()
	{

	}
	


	
	private static void LikeOnFacebook()
	{
		BottlesMenuController.AddBottlesToTotalBottlesCount(LikeOnFacebookBottlesQuantity);
		BottlesMenuController.MarkButtonAsBought(BottlesMenuController.LikeOnFacebookButtonId);
	}
	private static void FollowOnTwitter()
	{
		BottlesMenuController.AddBottlesToTotalBottlesCount(FollowOnTwitterBottlesQuantity);
		BottlesMenuController.MarkButtonAsBought(BottlesMenuController.FollowOnTwitterButtonId);
	}
	private static void SubscribeOnYoutube()
	{
		BottlesMenuController.AddBottlesToTotalBottlesCount(SubscribeOnYoutubeBottlesQuantity);
		BottlesMenuController.MarkButtonAsBought(BottlesMenuController.SubscribeOnYoutubeButtonId);
	}
	private static void ReviewInAppStore()
	{
		BottlesMenuController.AddBottlesToTotalBottlesCount(ReviewInAppStoreBottlesQuantity);
		BottlesMenuController.MarkButtonAsBought(BottlesMenuController.ReviewInAppStoreButtonId);
	}


	private static void AddBottlesToTotalBottlesCount(int addBottleCount)
	{
		StatsController.Instance.BuyBottleOnStore(addBottleCount);
	}
	private static void MarkButtonAsBought(string buttonId)
	{

		foreach(BottlesButton b in BottlesButton.Instance.Buttons)
		{
			if(b.Id == buttonId)
			{
				Debug.Log(b.Id);
				b.IsBought = true;
				PlayerPrefs.SetInt(b.Id + BottlesMenuController.IsBoughtPlayerPrefsPrefix, 1);
			}
		}
	}
	private class BottlesButton : MenuListButton
	{
		public static BottlesButton Instance;
		
		public delegate void BottlesButtonEventsHandler(BottlesButton button);
		public event BottlesButtonEventsHandler BottlesButtonClicked;
		
		public bool IsFree { get; set; }
		public int BottlesCount { get; set; }
		public float Price { get; set; }
		public Texture2D Icon { get; set; }
		public BottlesButtonType ButtonType { get; set; }
		public string InAppPurchaseId { get; set; }
		public GUISkin InGameSkin { get; set; }
		public GUISkin OptionsSkin { get; set; }

		public static void InitButtons()
		{
			Instance = new BottlesButton();
			
			Instance.Buttons = new List<MenuListButton>
			{
				new BottlesButton{Id = UpgradeEverythingButtonId,Name = "Get 7500 coins", IsBought = false, BottlesCount = UpgradeEverythingBottlesQuantity, Price = 0.99f, ButtonType = BottlesButtonType.InAppPurchase, InAppPurchaseId = UpgradeEverythingInAppPurchaseId},
				new BottlesButton{Id = UpgradeEverythingButtonId1, Name = "Get 45000 coins", IsBought = false, BottlesCount = UpgradeEverythingBottlesQuantity1, Price = 4.99f, ButtonType = BottlesButtonType.InAppPurchase, InAppPurchaseId = UpgradeEverythingInAppPurchaseId1},
				new BottlesButton{Id = UpgradeEverythingButtonId2,Name = "Get 180000 coins", IsBought = false, BottlesCount = UpgradeEverythingBottlesQuantity2, Price = 19.99f, ButtonType = BottlesButtonType.InAppPurchase, InAppPurchaseId = UpgradeEverythingInAppPurchaseId2},
				new BottlesButton{Id = UpgradeEverythingButtonId3,Name = "Get 500000 coins", IsBought = false, BottlesCount = UpgradeEverythingBottlesQuantity3, Price = 49.99f, ButtonType = BottlesButtonType.InAppPurchase, InAppPurchaseId = UpgradeEverythingInAppPurchaseId3},
				new BottlesButton{Id = UpgradeEverythingButtonId4,Name = "Get 1200000 coins", IsBought = false, BottlesCount = UpgradeEverythingBottlesQuantity4, Price = 99.99f, ButtonType = BottlesButtonType.InAppPurchase, InAppPurchaseId = UpgradeEverythingInAppPurchaseId4},
			
				new BottlesButton{Id = ShareOnFacebookButtonId, Name = "Share Gangnam Run", BottlesCount = ShareOnFacebookBottlesQuantity, IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("ShareOnFacebookIsBought")),Icon = Resources.Load("facebook-share") as Texture2D , ButtonType = BottlesButtonType.SocialPromotion},
				new BottlesButton{Id = ShareOnTwitterButtonId, Name = "Tweet Gangnam Run", BottlesCount = ShareOnTwitterBottlesQuantity, IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("ShareOnTwitterIsBought")),Icon = Resources.Load("twitter-share") as Texture2D , ButtonType = BottlesButtonType.SocialPromotion},
				
				new BottlesButton{Id = LikeOnFacebookButtonId, Name = "Like On Facebook", IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("LikeOnFacebookIsBought")), BottlesCount = LikeOnFacebookBottlesQuantity,Icon = Resources.Load("facebook-like") as Texture2D , ButtonType = BottlesButtonType.SocialPromotion}, 
				new BottlesButton{Id = FollowOnTwitterButtonId, Name = "Follow On Twitter", IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("FollowOnTwitterIsBought")), BottlesCount = FollowOnTwitterBottlesQuantity,Icon = Resources.Load("twitter-follow") as Texture2D , ButtonType = BottlesButtonType.SocialPromotion}, 
				new BottlesButton{Id = SubscribeOnYoutubeButtonId, Name = "Subscribe On YouTube", IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("SubscribeOnYoutubeIsBought")), BottlesCount = SubscribeOnYoutubeBottlesQuantity, Icon = Resources.Load("youtube-subscribe") as Texture2D ,ButtonType = BottlesButtonType.SocialPromotion},
			};
		}
		
		public override void DisplayButton(float padding, bool handleTap)
		{
			GUI.skin = this.MenuSkin;
			
			BottlesButtonInfo buttonInfo = (this.IsChecked) ? this.Info as BottlesButtonInfo : this.Info as BottlesButtonInfo;
		
			GUIStyle customInAppbuttonStyle = new GUIStyle(this.OptionsSkin.button);
			customInAppbuttonStyle.font = this.ButtonNameFont;
			customInAppbuttonStyle.padding.top = 2;
			if (GUI.Button(Tools.ScaledRect(buttonInfo.buyButtonRect.x, buttonInfo.buyButtonRect.y + padding, buttonInfo.buyButtonRect.width, buttonInfo.buyButtonRect.height), "Buy", customInAppbuttonStyle))
			{
				Debug.Log("Buy button '" + this.Name + "' clicked");
			};



			GUIStyle backgroundStyle = new GUIStyle();
			backgroundStyle.normal.background = this.ButtonBackground;
			
			if (AudioController.ButtonSound(Tools.ScaledRect(buttonInfo.backgroundRect.x, buttonInfo.backgroundRect.y + padding, buttonInfo.backgroundRect.width, buttonInfo.backgroundRect.height, true), string.Empty, backgroundStyle) && handleTap)
			{
				BottlesMenuController.BottlesButton.Instance.UncheckAll();
				this.SetChecked(this);
				
				if (this.BottlesButtonClicked != null)
				{
					this.BottlesButtonClicked(this);
				}
			}
			// draw icon
			if (Icon != null)
			{
				GUIStyle iconStyle = new GUIStyle();
				iconStyle.normal.background = this.Icon;
				
				AudioController.ButtonSound(Tools.ScaledRect(buttonInfo.iconRect.x, buttonInfo.iconRect.y + padding, buttonInfo.iconRect.width, buttonInfo.iconRect.height), string.Empty, iconStyle);
			}
			
			
			
			int labelFontSize = 0;
			if(UnityEngine.Screen.height <= 520)
			{
				labelFontSize = 30;
			}
			else if(UnityEngine.Screen.height <= 1200)
			{
				labelFontSize = 40;
			}
			else if(UnityEngine.Screen.height >= 2000)
			{
				labelFontSize = 60;
			}
			else
			{
				labelFontSize = 45;
			}
			
			
			
			//draw name
			GUIStyle nameStyle = new GUIStyle();
			nameStyle.font = this.ButtonNameFont;
			nameStyle.fontSize = labelFontSize;
			nameStyle.alignment = TextAnchor.MiddleLeft;
			nameStyle.normal.textColor = new Color(1, 1, 1);
			GUI.Label(Tools.ScaledRect(buttonInfo.nameRect.x + ((this.Icon != null) ? buttonInfo.iconPadding.width + buttonInfo.iconRect.width : 0), buttonInfo.nameRect.y + padding, buttonInfo.nameRect.width, buttonInfo.nameRect.height), this.Name, nameStyle);
			
			
			GUIStyle bottlesStyle = new GUIStyle();
			bottlesStyle.font = this.InGameSkin.font;
			bottlesStyle.fontSize = (int)(labelFontSize * 0.85f);
			bottlesStyle.alignment = TextAnchor.MiddleRight;
			bottlesStyle.normal.textColor = this.IsBought ? new Color(0.04f, 0.25f, 0.25f) : new Color(1, 1, 1);
			GUI.Label(Tools.ScaledRect(buttonInfo.bottlesRect.x, buttonInfo.bottlesRect.y + padding, buttonInfo.bottlesRect.width, buttonInfo.bottlesRect.height), String.Format("{0:N0}", this.BottlesCount), bottlesStyle);
			
			// draw price
			GUIStyle priceStyle = new GUIStyle();
			priceStyle.font = buttonInfo.priceFont;
			priceStyle.fontSize = (int)(labelFontSize * 0.8f);
			priceStyle.alignment = TextAnchor.MiddleRight;
			priceStyle.normal.textColor = new Color(1, 1, 1);
			GUI.Label(Tools.ScaledRect(buttonInfo.priceRect.x, buttonInfo.priceRect.y + padding, buttonInfo.priceRect.width, buttonInfo.priceRect.height), String.Format("${0:0.00}", this.Price), priceStyle);
		}
		
		
		
	}
	
			[Serializable]
			public class BottlesButtonInfo : MenuListButton.ButtonInfo
			{
				
				public Rect iconRect;
				public Rect bottlesRect;
				
				public Rect priceRect;
				public Font priceFont;
				public Rect iconPadding;
				public Rect buyButtonRect;
	}
	public enum BottlesButtonType
	{
		InAppPurchase,
		SocialPromotion,
	}


}
