/*
 * Runs one play session of the runner. Awake and Start read the saved mode and pull sounds,
 * character prefabs and skyboxes from the property singletons. Restart then resets the other
 * controllers in a fixed order and puts the chosen character under the player's holder. Each
 * frame, Update drives the resume countdown, applies the pause to Time.timeScale and refreshes the
 * score, multiplier and bottle texts. GameOver stores the best time, reports the score and
 * schedules the death screen eight seconds later. Pause, Resume and Unpause share the static
 * IsPaused flag, which Update and other classes read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
public class GameController : MonoBehaviour {
    /// <summary>
    /// The explicit values match the integers stored under the "GameMode" PlayerPrefs key, so an
    /// unset key (0) reads as Normal.
    /// </summary>
    public enum GameMode {Survival = 1, Normal = 0, French = 2, Spanish = 3}



    public GameMode Mode { get; private set; }
    /// <summary>
    /// Time.time at the last Restart, shared statically.
    /// </summary>
    public static float StartTime { get; private set; }
    /// <summary>
    /// Reloaded from the "Tutorial" PlayerPrefs key on every Restart, defaulting to true when the
    /// key is unset.
    /// </summary>
    public static bool IsTutorial = true;
    private static int levelMaintain ;
  
	public float timeScale;
	public GUIText scoreText;
	public GUIText multiplierText;
    public GUIText bottlesText;
	
	public static GameController Instance;
	public AudioClip sceneMusicNormal;
	public AudioClip sceneMusicSurvival;
	
	public AudioClip StartVocal_French;
	public AudioClip StartVocal_Spanish;
	public AudioClip StartVocal_English;
    private GameObject currentCharacter = null;
    [HideInInspector] public GameObject saveCharacterString = null;
    private Vector3 savePersonCameraPosition = Vector3.zero;
	
	public Material normalSkybox;
	public Material survivalSkybox;

    public GameObject TheFatDragonAnimation;
    public GameObject HoverBoardAnimation;
    public GameObject StolenCapeAnimation;
    public GameObject UFOFromPlutoAnimation;
    public GameObject RoosterAnimation;
    public GameObject NewMaleChar;
    public GameObject NewFemaleChar;
    public GameObject[] henpower;



    /// <summary>
    /// Counts Restart calls on this instance; on the third one the tutorial is switched off and
    /// that choice is saved.
    /// </summary>
    public int GamePlayCounter=0;
    public static int counter_game=0;
    /********countdown texture under the pause button***********************/
    public GUITexture countdownTexture;
    /// <summary>
    /// Wall-clock moment Resume was called; DateTime is used because Time.time stops advancing
    /// while timeScale is 0 during the countdown.
    /// </summary>
    private DateTime startTime;
    private TimeSpan deltaTime;
    private bool isResuming;
    /***********************************************************************/

    public bool gametimer = true;
    int button_width = 200;
    int button_height = 60;
    int padding = 15; 

	void Awake() {
		// Other scripts reach this object through the static Instance, and Awake runs before any
		// Start, so it is ready when they first use it.
		Instance = this;

        //first - Normal mode
	    Mode = (GameMode)PlayerPrefs.GetInt("GameMode");
	   
	}
	
	void Start() {
        counter_game = 0;

		scoreText.material.color = Color.white;
        // The same screen-height buckets are used for all three texts: up to 520 px gives 35, up
        // to 1200 gives 50, 2000 or more gives 70, and 1201–1999 gives 55, so a 1600 px screen
        // gets 55.
        if ((Screen.height <= 520))
        {
            scoreText.fontSize = 35;
        
        }
        else if ((Screen.height <= 1200))
        {
            scoreText.fontSize = 50;
        }
        else if (Screen.height >= 2000)
        {
            scoreText.fontSize = 70;
        }
        else
        {
            scoreText.fontSize = 55;
        }


		
		multiplierText.material.color = Color.white;
        if ((Screen.height <= 520))
        {
            multiplierText.fontSize = 35;

        }
        else if ((Screen.height <= 1200))
        {
            multiplierText.fontSize = 50;
        }
        else if (Screen.height >= 2000)
        {
            multiplierText.fontSize = 70;
        }
        else
        {
            multiplierText.fontSize = 55;
        }


		        bottlesText.material.color = Color.black;
        if ((Screen.height <= 520))
        {
            bottlesText.fontSize = 35;

        }
        else if ((Screen.height <= 1200))
        {
            bottlesText.fontSize = 50;
        }
        else if (Screen.height >= 2000)
        {
            bottlesText.fontSize = 70;
        }
        else
        {
            bottlesText.fontSize = 55;
        }
		
        // Asset references come from the shared property objects, overwriting whatever was
        // assigned in the Inspector.
        sceneMusicNormal = SoundsProperties.Instance.sceneMusicNormal;
		sceneMusicSurvival = SoundsProperties.Instance.sceneMusicSurvival;
		AudioController.Instance.ButtonsSound = SoundsProperties.Instance.buttonsSound;


        TheFatDragonAnimation = CharactersProperties.Instance.TheFatDragonAnimation;
        HoverBoardAnimation = CharactersProperties.Instance.HoverBoardAnimation;
        StolenCapeAnimation = CharactersProperties.Instance.StolenCapeAnimation;
        UFOFromPlutoAnimation = CharactersProperties.Instance.UFOFromPlutoAnimation;
        RoosterAnimation = CharactersProperties.Instance.RoosterAnimation;
        NewMaleChar = CharactersProperties.Instance.newmaleChar;
        NewFemaleChar = CharactersProperties.Instance.carlos;
        // henpower needs at least six slots set in the Inspector, or these writes throw
        // IndexOutOfRangeException.
        henpower[0] = CharactersProperties.Instance.RoosterAnimation;
        henpower[1] = CharactersProperties.Instance.RoosterAnimation1;
        henpower[2] = CharactersProperties.Instance.RoosterAnimation2;
        henpower[3] = CharactersProperties.Instance.RoosterAnimation3;
        henpower[4] = CharactersProperties.Instance.RoosterAnimation4;
        henpower[5] = CharactersProperties.Instance.RoosterAnimation5;

		normalSkybox = SkyboxesProperties.Instance.normalSkybox;
		// The survival skybox is replaced only when one is provided; otherwise the Inspector value
		// is kept.
		if (SkyboxesProperties.Instance.survivalSkybox != null) {
			survivalSkybox = SkyboxesProperties.Instance.survivalSkybox;
		}
		
		// Start ends with a full Restart, so the first round is set up the same way as later ones.
		Restart();
		
        if (!StatsController.Instance.IsGameUpgradedToProVersion) {
        }
	}

    IEnumerator PlayMusic() {
        // Music starts five seconds after a Restart; a later Restart's StopAllCoroutines cancels a
        // start that is still pending.
        yield return new WaitForSeconds(5);
        AudioController.PlayMusic(Mode == GameMode.Survival ? sceneMusicSurvival : sceneMusicNormal);
       
    }

    public void Restart() {
         
        GamePlayCounter++;
        print(GamePlayCounter + "GamePlayCounter");
	    // Cancels a pending PlayMusic or death-screen coroutine left from the previous round, so
	    // neither fires into the new one.
	    StopAllCoroutines();
		
		PersonController.triggerOnce = false;
		
	    IsTutorial = PlayerPrefs.GetInt("Tutorial", 1) == 1;
	    // On the third play only, the tutorial flag is cleared and saved as 0, so later Restarts
	    // read it as off.
	    if (GamePlayCounter == 3)
	    {
	        print(GamePlayCounter + "  GamePlayCounter");
	        PlayerPrefs.SetInt("Tutorial", 0);
	        IsTutorial = false;
	    }
	    Mode = (GameMode) PlayerPrefs.GetInt("GameMode");

        StartTime = Time.time;
		
		// Only the three language modes play a start vocal; Survival plays none.
		if (Mode == GameMode.Normal) {
			AudioController.PlaySound(StartVocal_English);
		} else if (Mode == GameMode.Spanish) {
			AudioController.PlaySound(StartVocal_Spanish);
		} else if (Mode == GameMode.French) {
			AudioController.PlaySound(StartVocal_French);
        }
        
		StartCoroutine("PlayMusic");
		
		// A "Camera" pref of 1 selects first person; any other value, including unset, gives third
		// person.
		bool firstCamera = PlayerPrefs.GetInt("Camera") == 1;
	    PersonController.PersonView = firstCamera ? PersonController.ViewType.FirstPerson : PersonController.ViewType.ThirdPerson;

	    UIController.Instance.SetUiType(UIController.UIType.InGame);

        // Only Normal mode uses the normal skybox; French and Spanish get the survival one as
        // well.
        RenderSettings.skybox = Mode == GameMode.Normal ? normalSkybox : survivalSkybox;

	    ObjectsPool.Instance.Restart();

        PersonController.Instance.gameObject.SetActiveRecursively(true);
	    PersonController.Instance.Restart();

        ObstaclesController.Instance.Restart();

        BuildingsController.Instance.Restart();

        TerrainController.Instance.Restart();

        StatsController.Instance.ResetCurrentGameStats();
        AchievementsController.ResetAchievementsInGameCounter();
		

        // Captured before the character swaps below, which pass fromWormhole true and so put the
        // camera back at this position.
        savePersonCameraPosition = PersonController.Instance.personCamera.transform.localPosition;
        
	    // The fat dragon is placed first as a default. The saved "SelectedChar" index and then
	    // PersonController.Vehicle may each replace it, and the last match also sets the vehicle
	    // label; with no match the label stays empty.
	    ChangeCharacterOnScene(TheFatDragonAnimation, true);
        string myvehicle = "";
	    switch(PlayerPrefs.GetInt("SelectedChar")){
		case 0:
            ChangeCharacterOnScene(TheFatDragonAnimation, true);
            myvehicle = "TheFatDragon";
            break;
        
		case 1:
            ChangeCharacterOnScene(HoverBoardAnimation, true);
                myvehicle = "HoverBoard";
            break;

		case 2:
            ChangeCharacterOnScene(StolenCapeAnimation, true);
            myvehicle = "StolenCape";
            break;

		case 3:
            ChangeCharacterOnScene(UFOFromPlutoAnimation, true);
            myvehicle = "UFOFromPluto";
            break;
        case 4:
            ChangeCharacterOnScene(NewMaleChar, true);
            myvehicle = "Blue";
            break;
        case 5:
            ChangeCharacterOnScene(NewFemaleChar, true);
            myvehicle = "Carlos";
            break;
        }
        switch (PersonController.Vehicle)
        {
            case PersonController.PlayerVehicle.TheFatDragon:
                ChangeCharacterOnScene(TheFatDragonAnimation, true);
                myvehicle = "TheFatDragon";
                break;

            case PersonController.PlayerVehicle.HoverBoard:
                ChangeCharacterOnScene(HoverBoardAnimation, true);
                myvehicle = "HoverBoard";
                break;

            case PersonController.PlayerVehicle.StolenCape:
                ChangeCharacterOnScene(StolenCapeAnimation, true);
                myvehicle = "StolenCape";
                break;

            case PersonController.PlayerVehicle.UFOFromPluto:
                ChangeCharacterOnScene(UFOFromPlutoAnimation, true);
                myvehicle = "UFOFromPluto";
                break;
            case PersonController.PlayerVehicle.Blue:
                ChangeCharacterOnScene(NewMaleChar, true);
                myvehicle = "Blue";
                break;
            case PersonController.PlayerVehicle.carlos:
                ChangeCharacterOnScene(NewFemaleChar, true);
                myvehicle = "Carlos";
                break;
        }

        Dictionary<string,string> myparam = new Dictionary<string,string> ();
        // The label maps every mode except Normal, including French and Spanish, to "Survival".
        myparam.Add("GameMode", Mode == GameMode.Normal ? "Normal" : "Survival");
		myparam.Add("IsTutorial", IsTutorial ? "Yes" : "No");
		myparam.Add("PersonView", PersonController.PersonView == PersonController.ViewType.FirstPerson ? "FirstPerson" : "ThirdPerson");
		myparam.Add("Vehicle", myvehicle);

	    // Round timer and collected-letter count are reset; an object named "alphabet text" must
	    // exist, or the lookup throws a NullReferenceException.
	    timer.instance.ResetTimer();
	    textvalue.instance.alphabetcollected = 0;
	    GameObject.Find("alphabet text").GetComponent<GUIText>().text = textvalue.instance.alphabetcollected.ToString();
 	}

    /// <summary>
    /// Picks the camera that matches the current view type: the person camera in first person, the
    /// following camera in third person, and null for any other view.
    /// </summary>
    public static Camera ActiveCamera {
        get {
            if (PersonController.PersonView == PersonController.ViewType.FirstPerson) {
                return PersonController.Instance.personCamera;
            }
            if (PersonController.PersonView == PersonController.ViewType.ThirdPerson) {
                return PersonController.Instance.followingCamera;
            }
            return null;
        }
    }

	void Update() {
	    // CountDown runs before the time scale is set, so on the frame it unpauses, the game
	    // already runs at the normal scale.
	    CountDown();
	    Time.timeScale = IsPaused ? 0 : timeScale;
	    if (Input.GetKeyDown(KeyCode.Q)) {
			Debug.Break();
		}
		// N0 groups thousands without decimals, so 12345 shows as "12,345" in an English culture.
		scoreText.text = string.Format("{0:N0}", StatsController.Instance.Score);
		multiplierText.text = string.Format("{0:N0}x", StatsController.Instance.Multiplier);
        bottlesText.text = string.Format("{0}", StatsController.Instance.BottlesCount);

	    // In every mode except Survival, the alcohol consumption flag is forced on each frame.
	    if (Mode == GameMode.Normal || Mode == GameMode.French || Mode == GameMode.Spanish)
	    {
	     
	            PersonController.Instance.AlcoConsumptionZero = true;
	        
	        
	    }
	}

    void OnGUI() {
    }

    /// <summary>
    /// The prefab serves both as the remembered character and as the one instantiated.
    /// </summary>
    public void ChangeCharacterOnScene(GameObject person, bool fromWormhole) {
        ChangeCharacterOnScene(person, fromWormhole, person);
    }

    /// <summary>
    /// With fromWormhole true, the prefab is remembered in saveCharacterString and the camera goes
    /// back to the saved position. Otherwise the current camera position is saved first and, in fly
    /// mode, the camera moves 1.8 below and 3.8 behind the person. The old instance is destroyed,
    /// and a new one made from character, or from stringPerson when character is null, is parented
    /// to the "Holder" child.
    /// </summary>
    public void ChangeCharacterOnScene(GameObject stringPerson, bool fromWormhole, GameObject character = null) {
        if (fromWormhole) {
            saveCharacterString = stringPerson;
        } else {
            savePersonCameraPosition = PersonController.Instance.personCamera.transform.localPosition;
        }

        // Keeps a single character instance on scene at a time.
        Destroy(currentCharacter);
        currentCharacter = null;
        if (character == null) {
            currentCharacter = (GameObject)Instantiate(stringPerson, stringPerson.transform.position, stringPerson.transform.rotation);
        } else {
            currentCharacter = (GameObject)Instantiate(character, character.transform.position, character.transform.rotation);
        }

        if (currentCharacter == null) {
            Debug.Log("Error: can't instatiate character prefab");
        }
        currentCharacter.transform.parent = PersonController.Instance.Character.FindChild("Holder").transform;

        if (!fromWormhole) {
            if (PersonController.Instance.IsFlyMode) {
                PersonController.Instance.personCamera.transform.localPosition = new Vector3(0, PersonController.Instance.Person.localPosition.y - 1.8f, PersonController.Instance.Person.localPosition.z - 3.8f);
            }
            
        } else {
            PersonController.Instance.personCamera.transform.localPosition = savePersonCameraPosition;
        }

        // Resetting the local transform after parenting puts the model at the holder's origin with
        // unit scale, wherever the prefab itself sat.
        currentCharacter.transform.localPosition = Vector3.zero;
        currentCharacter.transform.localScale = Vector3.one;
        currentCharacter.transform.localRotation = Quaternion.identity;
    }
	
	/// <summary>
	/// Level 0 reloads scene 0, level 1 restarts in place, and any other level only unpauses and
	/// restores the time scale.
	/// </summary>
	public void Reset(int level) {
		Unpause();
		// Level 0 has no GameController to undo the pause's time scale in Update.
		Time.timeScale = timeScale;
		if (level == 0) {
			Application.LoadLevel(level);
		} else if (level == 1) {
			Restart();
		}
	}

    /// <summary>
    /// Static entry so other classes can schedule the death screen; the coroutine runs on Instance,
    /// and a Restart before it fires cancels it.
    /// </summary>
    public static void DeathScreen(float time) {
        Instance.StartCoroutine(Instance.DeathScreenAfterTime(time));
    }
    
    IEnumerator DeathScreenAfterTime(float time) {
        yield return new WaitForSeconds(time);

        UIController.Instance.SetUiType(UIController.UIType.DeathScreen);
    }

	
	static bool IsGameCenterAvailable
	{	get {
			if(Application.platform != RuntimePlatform.IPhonePlayer) return false;
			
			return false;
		}
	}


		
	public void GameOver() {
        gametimer = false;
        char[] delimiterChars = { ':' };
        // texttime is read as "minutes:seconds", so "2:15" gives 135 seconds. It is saved under
        // "statstimer" when no time is saved yet, and otherwise only when it is longer than the
        // saved one.
        string[] tempTime = timer.instance.texttime.Split(delimiterChars);
        int minutes = int.Parse(tempTime[0]);
        int seconds = int.Parse(tempTime[1]);

        // The saved value is split before the empty check, but its parts are parsed only when it
        // is non-empty.
        string[] stats = PlayerPrefs.GetString("statstimer").Split(delimiterChars);

        if (PlayerPrefs.GetString("statstimer") == string.Empty)
        {
            PlayerPrefs.SetString("statstimer", timer.instance.texttime);
        }
        else
        {
            int highminutes = int.Parse(stats[0]);
            int highseconds = int.Parse(stats[1]);
            int totalhightime = highminutes * 60 + highseconds;
            int totaltime = minutes * 60 + seconds;
            if (totalhightime < totaltime)
            {
                PlayerPrefs.SetString("statstimer", timer.instance.texttime);
            }
        }
		
		GameObject.FindWithTag("MainPlayer").GetComponent<Character>().GameOver();
		
       
		Debug.Log("my score = " + StatsController.Instance.Score);
      


        //- Report it to Game Center
 
        if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(Social.localUser.authenticated)
			{
			ReportScore(StatsController.Instance.Score, "IOS_LEADERBOARD_ID");
			}
		}
		
		else{
        
	  	if (Social.localUser.authenticated){
                ReportScore(StatsController.Instance.Score, "ANDROID_LEADERBOARD_ID");
	  	}
		 }
		
		
		
		
        PowerUp.UnattachPowerUps(PersonController.Instance.gameObject);

        StatsController.Instance.ReportGameOver();

        // The death screen appears eight seconds later unless a Restart comes first.
        DeathScreen(8);

        if (!StatsController.Instance.IsGameUpgradedToProVersion) {
         
            AudioController.StopMusic();

            if ((Application.platform == RuntimePlatform.IPhonePlayer) && (PlayerPrefs.GetInt("RemoveAdds") != 1) && (Application.internetReachability != NetworkReachability.NotReachable)) {
				// levelMaintain alternates between 1 and 0 on each game over that meets these
				// conditions.
				levelMaintain++;
				if (levelMaintain == 2) {
					levelMaintain = 0;
				}
			}    
        }
	}

   void onAppLovinEventReceived(string ev) {
        Debug.Log("applovin response : " + ev);
        if (ev.Equals("LOADEDINTER")) {
           
        }
	   	if (ev.Equals("LOADFAILED")) {

        }
   }


   public static bool IsPaused { get; private set; }

   /// <summary>
   /// A second Pause while already paused returns early, so the UI switch happens only once.
   /// </summary>
   public static void Pause() {

        if (IsPaused)
            return;

       IsPaused = true;
       UIController.Instance.SetUiType(UIController.UIType.Pause);

	   if (!StatsController.Instance.IsGameUpgradedToProVersion) {
        }
    }
	
	/// <summary>
	/// Called from Reset and from CountDown once the resume countdown finishes.
	/// </summary>
	private static void Unpause() {
		if (!IsPaused)
			return;
		
	   	IsPaused = false;
	}

    /// <summary>
    /// Same as Pause but leaves the UI type unchanged.
    /// </summary>
    public static void PauseForInApp() {

        if (IsPaused)
            return;

        IsPaused = true;

        if (!StatsController.Instance.IsGameUpgradedToProVersion) {
        }
    }


    /// <summary>
    /// Shows a three-second countdown after Resume while the game stays paused. The texture suffix
    /// is floor(4 - elapsed), so 0.5 s shows 3, 1.2 s shows 2 and 2.9 s shows 1; past 3 s the game
    /// unpauses and the texture hides.
    /// </summary>
    public void CountDown()
    {
        if (isResuming)
        {
            deltaTime = DateTime.Now - startTime;
            if (deltaTime.TotalSeconds > 3)
            {
                Unpause();
                countdownTexture.guiTexture.enabled = false;
                isResuming = false;
            }
            else
            {
                countdownTexture.texture = Resources.Load(
                    String.Format("resume_timer_1{0}", Mathf.FloorToInt(4f - (float)deltaTime.TotalSeconds))) as Texture2D;
            }
        }
    }



    /// <summary>
    /// Switches the UI back to in-game right away but leaves IsPaused set; CountDown clears it
    /// after three seconds.
    /// </summary>
    public static void Resume()
    {
        Instance.startTime = DateTime.Now;
        Instance.countdownTexture.guiTexture.enabled = true;
        Instance.isResuming = true;
        UIController.Instance.SetUiType(UIController.UIType.InGame);
    }
	



    public static bool IsSurvival
    {
        get { return Instance.Mode == GameMode.Survival; }
    }

    /// <summary>
    /// Reporting is asynchronous, and the callback only logs whether it succeeded.
    /// </summary>
    private static void ReportScore(long score, string leaderboardID) {
        Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
        Social.ReportScore(score, leaderboardID, success => {
            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
        });
    }
}
