/*
 * Draws the main menu each frame with Unity's immediate-mode GUI: a settings button in the
 * top-right corner, a stats button in the top-left, and Play and Store buttons, each switching
 * SelectModeSceneController to another UI type and hiding character-selection objects. Every
 * button first checks unlockallchar.transactionInProgress, and while a purchase is running it
 * shows the inProgress object instead of changing screens; OnEnable hides that object again. Start
 * publishes the instance, begins social sign-in on Android and places the presents texture. The
 * remaining methods wrap Unity's Social API to log sign-in results and scores and to open
 * leaderboard and achievement screens.
 */
using UnityEngine;
using Soomla.Iap;
using Soomla;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;

public class MainMenuController : MonoBehaviour {
	
	
	public GUISkin menuSkin;
	public Vector2 buttonsSize;
	public Vector2 buttonsPos;
	public float buttonsPaddingY;
	public Texture2D presentsTexture;
	public float presentsTextureWidth;
	
	/// <summary>
	/// Static, so it keeps its value for as long as the process runs, across scene loads; Start
	/// sets it true the first time any instance starts.
	/// </summary>
	static bool isInitialized = false;
	
	public Texture2D  SettingButton;
	public Texture2D StatsButton;
	
	public Vector2 AdditionalbuttonsSize;
	
	public GameObject location;
	public GameObject menupanel;
	public GameObject selectcharacter;
	
	/// <summary>
	/// Assigned in Start, so it stays null for any code that reads it before the first Start has
	/// run.
	/// </summary>
	public static MainMenuController instance;
	
	private static string LeaderboardID = "com.abc.endlessrun.highscore";
	
    public GUISkin playBackButtonSkin;
	
	public GameObject inProgress;
	
// ****** Key Data for Revmob *******
	private static readonly Dictionary<string, string> revMobAppIds = new Dictionary<string, string>() {
		{"Android", "YOUR_REVMOB_APP_ID"}
	};
	
	void Awake(){
	}
	
	void OnEnable(){
		// Clears the in-progress notice each time the menu is enabled, so a notice raised while it
		// was last shown does not linger.
		inProgress.SetActive(false);
	}
	/// <summary>
	/// This handles the OnGUI event of the MainMenuController class.
	/// </summary>
    void OnGUI()
    { 
        GUI.skin = menuSkin;
	
		// Screen height picks font size and corner-button size: up to 520 gives 25 and 100 pixels,
		// up to 1200 gives 45 and 150, 2000 or more gives 50 and 200, and 1201 to 1999 fall to the
		// last branch with 55 and 150. A 1500-pixel-high screen, for example, gets 55-point text
		// and 150-pixel buttons. The sizes are written into menuSkin's styles, so they stay on
		// that skin after this frame.
		if(Screen.height<=520){

			GUI.skin.button.fontSize=25;
			GUI.skin.label.fontSize=25;
			

			// Subtracting the button width from Screen.width puts the button flush against the
			// top-right corner.
			if (GUI.Button (new Rect (Screen.width - 100, 0, 100, 100), SettingButton, GUIStyle.none)) 
			{
				// The screen only changes when no purchase is pending; otherwise the inProgress
				// notice appears and the menu stays as it is.
				if(!unlockallchar.transactionInProgress){
					SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.OptionsMenu);
					Characterselection.instance.selectbutton.SetActive(false);
				} else {
					inProgress.SetActive(true);
				}


			}
			
			
			if (GUI.Button (new Rect (0, 0, 100, 100), StatsButton, GUIStyle.none))
			{
				if(!unlockallchar.transactionInProgress){
					SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.StatsMenu);
					Characterselection.instance.selectbutton.SetActive(false);
				} else {
					inProgress.SetActive(true);
				}


			}
			
		} else if(Screen.height<=1200){

			GUI.skin.button.fontSize=45;
			GUI.skin.label.fontSize=45;
			
			


			
			if (GUI.Button (new Rect (Screen.width - 150, 0, 150, 150),SettingButton , GUIStyle.none)) 
			{
				if(!unlockallchar.transactionInProgress){
					SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.OptionsMenu);
					Characterselection.instance.selectbutton.SetActive(false);
				} else {
					inProgress.SetActive(true);
				}


			}
			
			if (GUI.Button (new Rect (0, 0, 150, 150),StatsButton , GUIStyle.none))
			{
				if(!unlockallchar.transactionInProgress){
					SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.StatsMenu);
					Characterselection.instance.selectbutton.SetActive(false);
				} else {
					inProgress.SetActive(true);
				}


			}
			
		} else if(Screen.height>=2000){
			GUI.skin.button.fontSize=50;
			GUI.skin.label.fontSize=50;

			if (GUI.Button (new Rect (Screen.width - 200, 0, 200, 200), SettingButton, GUIStyle.none)) 
			{
				if(!unlockallchar.transactionInProgress){
					SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.OptionsMenu);
					Characterselection.instance.selectbutton.SetActive(false);
				} else {
					inProgress.SetActive(true);
				}


			}
			
			
			if (GUI.Button (new Rect (0, 0, 200, 200), StatsButton, GUIStyle.none))
            {
				if(!unlockallchar.transactionInProgress){
					SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.StatsMenu);
					Characterselection.instance.selectbutton.SetActive(false);
				} else {
					inProgress.SetActive(true);
				}


            }
			
		}else{
			
			
			GUI.skin.button.fontSize=55;
			GUI.skin.label.fontSize=55;
			
			if (GUI.Button (new Rect (Screen.width - 150, 0, 150, 150), SettingButton, GUIStyle.none)) 
			{
				if(!unlockallchar.transactionInProgress){
					SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.OptionsMenu);
					Characterselection.instance.selectbutton.SetActive(false);
				} else {
					inProgress.SetActive(true);
				}


			}
			
			
			if (GUI.Button (new Rect (0, 0, 150,150), StatsButton, GUIStyle.none))
            {
				if(!unlockallchar.transactionInProgress){
					SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.StatsMenu);
					Characterselection.instance.selectbutton.SetActive(false);
				} else {
					inProgress.SetActive(true);
				}


            }
			
		}
		if (!Application.isLoadingLevel)
		{
			// Offset added to buttonsPos.y: Play sits 30 below it and Store 240 (30 + 210), in the
			// units Tools.ScaledRect takes.
			float additionalNextPosY=30;
			

				// AudioController.ButtonSound is used in place of GUI.Button, and its return value
				// gates the action in the same way.
				if (AudioController.ButtonSound(Tools.ScaledRect(buttonsPos.x, buttonsPos.y+additionalNextPosY, Mathf.RoundToInt(buttonsSize.x), Mathf.RoundToInt(buttonsSize.y)), "Play") )//Play button
		        {
					if(!unlockallchar.transactionInProgress){
					// Play hides the atoz object and the selectcharacter panel before switching to
					// the location menu.
					charactervalue.instance.atoz.SetActive(false);
					Debug.Log("play button is pressed");
                    SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.LocationMenu);
					selectcharacter.SetActive(false);
					} else {
						inProgress.SetActive(true);
					}


		        }
				additionalNextPosY+=210;
				if (AudioController.ButtonSound(Tools.ScaledRect(buttonsPos.x, buttonsPos.y+additionalNextPosY, Mathf.RoundToInt(buttonsSize.x), Mathf.RoundToInt(buttonsSize.y)), "Store"))
				{
					if(!unlockallchar.transactionInProgress){
					SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.StoreMenu);
					Characterselection.instance.selectbutton.SetActive(false);
					} else {
						inProgress.SetActive(true);
					}
				}
		}
        else 
		{    
			Debug.Log("loading..........");
            // While a level is loading, no menu buttons are drawn; a white, centered 140-point
            // style is built anew each frame for the Loading label.
            GUIStyle headingStyle = new GUIStyle();
            headingStyle.alignment = TextAnchor.MiddleCenter;
            headingStyle.normal.textColor = Color.white;
            headingStyle.fontSize = 140;
            GUI.color = Color.white;
			charactervalue.instance.atoz.SetActive(false);
			GUI.Label(Tools.ScaledRect(0, 0, 200, 50,true, true),"Loading...", headingStyle);
		}
		
		
    }
	
	


    /// <summary>
    /// This handles the Start event of the MainMenuController class.
    /// </summary>
    void Start()
    {
		instance=this;
		if (!StatsController.Instance.IsGameUpgradedToProVersion)
        {
        }
		
		if (!isInitialized)
        {
			isInitialized=true;
		}
		// Sign-in runs only on Android, and authenticationUser repeats the same platform check.
		if(Application.platform==RuntimePlatform.Android)
		{
			
			authenticationUser();
			
		}
		
		//Present
		GUITexture pablo=MenuScreen.CreateGuiTexture("PresentsTexture",this.transform,new Vector3(0.5f,0.84f,0.5f),presentsTexture,Tools.ScaledRect(-presentsTextureWidth/2,-presentsTextureWidth*presentsTexture.height/presentsTexture.width/2,presentsTextureWidth,presentsTextureWidth*presentsTexture.height/presentsTexture.width));
		// The rectangle built above keeps the texture's aspect ratio and centers it on its anchor:
		// with width 400 and an 800x200 texture, the height is 400*200/800 = 100 and the offset is
		// (-200, -50). Zeroing the x and y scale stops the GUITexture from stretching with the
		// screen, so that rectangle alone sets its size.
		pablo.transform.localScale=new Vector3(0,0,1);
    }
	
	/// <summary>
	/// This handles the Update event of the MainMenuController class.
	/// </summary>
    void Update()
    {
		
    }
	
	///Google play games BEGIN

	private void authenticationUser()
	{
		if(Application.platform==RuntimePlatform.Android)
		{
			// Authentication is asynchronous; the callback runs later and only logs the result,
			// reading the local user's name, id and underage flag on success.
			Social.localUser.Authenticate(
				(bool success) => {
				if(success)
				{
					Debug.Log("Authentication successful");       
					
					string userInfo = "Username: " + Social.localUser.userName +
						"\nUser ID: " + Social.localUser.id +
						"\nIsUnderage: " + Social.localUser.underage;

					Debug.Log(userInfo);
				}
				else
				{
					Debug.Log("Authentication failed");
				}
				 }
				);
		}
	}
	private static void Loadleaderboard()
	{
		// Loads the scores for LeaderboardID asynchronously and passes the resulting array to
		// ProcessLoadedScores.
		Social.LoadScores(LeaderboardID,(IScore[] success) => {
			ProcessLoadedScores(success);
				 }
				);
	}
	private static void ProcessLoadedScores(IScore[] scores)
	{
		// An empty array logs nothing; otherwise each score is logged on its own line.
		if (scores.Length > 0)
		{
			foreach(IScore score in scores) {
				Debug.Log("load scores" + score);
			}
		}
	}
	/// <summary>
	/// Opens the active social platform's leaderboard screen, and the method below its achievements
	/// screen, through Unity's Social API.
	/// </summary>
	private void ShowLeaderboard() {
		Debug.Log("show leaderboard");
		Social.ShowLeaderboardUI();
		}
		
		private void ShowAchievements() {
			Social.ShowAchievementsUI();
		}
		
	
	///Google play games END
}
