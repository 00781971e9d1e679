/*
 * Runs a horizontally swiped list of locations on a menu screen. Start registers DisplayLocations
 * with MenuScreen, and Update turns left and right swipes into Next and Previous. Move animates
 * startPosition.x toward the target slot with a MotionsCollection, and currentLocation changes
 * only when that motion ends. DisplayLocations picks a base x from the screen height, and OnGUI
 * draws the Back button. RunLocation stores a game mode in PlayerPrefs and loads scene 1.
 */
using UnityEngine;
using System.Collections.Generic;
using Motions;

public class LocationMenuController : MonoBehaviour
{
	public List<Texture2D> locationsTextures;
	public Vector2 locationsSize;
	public Rect locationsPadding;
	public Vector2 startPosition;
	
	public Rect lockedRect;
	public GUISkin menuSkin;
	public Rect buttonBackRect;

	public Rect PlayBtnRect;
	public Rect French_PlayBtnRect;
	public Rect Spanish_PlayBtnRect;
	public Font buttonNameFont;
	public GUISkin noBordersSkin;

	private const float LocationsListMovingTime = 0.2f; 
	
	private int currentLocation;
	private bool moving;
	private MotionsCollection movingMotion;
	public Texture2D buttonBackground;


	private Vector2 stPos;
	public GameObject location;
	public GameObject menupanel;

	private static bool close = false;

	void Start ()
	{


		Debug.Log ("screen,height = " + Screen.height);
		Debug.Log ("screen,width = " + Screen.width);
		// Only at exactly 1334 pixels tall is the slot padding changed, which alters the step
		// width Move uses.
		if (Screen.height == 1334) {
			locationsPadding.x = -40f;
				}



			currentLocation = 0;
			moving = false;
			stPos = startPosition;
			GetComponent<MenuScreen>().OnNonScrollViewGUI += DisplayLocations;

	}
	
	void Update()	{
		if (InputController.Instance.IsInput(InputController.InputType.SwipeLeft))	{
			Next();
		}
		
		if (InputController.Instance.IsInput(InputController.InputType.SwipeRight))	{
			Previous();
		}
		
		if (moving)	{
			// While animating, the motion's abstract x drives startPosition each frame; y is kept
			// as is.
			this.startPosition = new Vector2(movingMotion[0].AbstractVector.x, this.startPosition.y);
		}
	}
	
	private static bool GetLocked(int index)
	{
		// Only index 1 can be locked: it stays locked while the "SurvivalModeIsBought" preference
		// is 0 or absent.
		switch(index)
		{
		case 1:
		{
			return (PlayerPrefs.GetInt("SurvivalModeIsBought", 0) == 0);
		}
		
		default:
		{
			return false;
		}	
		}
	}


 public static  void RunLocation(int index)
	{

		// Indices 0 to 3 store the same value as GameMode; any other index returns early, without
		// changing the menu or loading a scene.
		switch (index) {

				case 0:
			{
						PlayerPrefs.SetInt ("GameMode", 0);
						Debug.Log ("location...4");
						Debug.Log ("english");
						break;		
			}
				case 1:
			{
						PlayerPrefs.SetInt ("GameMode", 1);
						Debug.Log ("location...5");
						break; 
			}

			case 2:
			{
						PlayerPrefs.SetInt ("GameMode", 2);
						Debug.Log ("french");
						break; 
			}

			  case 3:
			{
						PlayerPrefs.SetInt ("GameMode", 3);
						Debug.Log ("Spanish");
						break;
			}

			default:
			{								
				return;						
			}
		}


		SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.MainMenu);
		Application.LoadLevelAsync(1);
		Debug.Log ("location 3...");
	}
	
	private void DisplayLocations(bool handleTap)
	{
		GUI.skin = noBordersSkin;
		// Bands are tested top-down and the first match wins, so a height of 1100 gets 127 from
		// the third band, not 90.
		if (UnityEngine.Screen.height <= 520) {
			stPos.x = 100f;
		}
		else if (UnityEngine.Screen.height <= 1020) {
			stPos.x = 100f;
		}
		else if (UnityEngine.Screen.height > 1020 && UnityEngine.Screen.height <= 1100) {
			stPos.x = 127f;
		}
		else if (UnityEngine.Screen.height >= 1100 && UnityEngine.Screen.height <= 1200) {
			stPos.x = 90f;
		}
		else if (UnityEngine.Screen.height >= 2000) {
			stPos.x = 90f;
		}
		else
		{
			stPos.x = 85f;
		}
		// The screen's value is where the list starts; startPosition only moves with the swipes.
		if (!moving && currentLocation == 0) {
			startPosition.x = stPos.x;
		}
	}
	
	void OnGUI()
	{
		GUI.skin = menuSkin;
	
		// Heights from 1201 to 1999 fall through to the last branch and get size 55.
		if (UnityEngine.Screen.height <= 520) {
				GUI.skin.button.fontSize=25;
				GUI.skin.label.fontSize=25;
		}
		else if (UnityEngine.Screen.height <= 1200) {
				GUI.skin.button.fontSize=50;
				GUI.skin.label.fontSize=50;
		}
		else if (UnityEngine.Screen.height >= 2000) {
				GUI.skin.button.fontSize=50;
				GUI.skin.label.fontSize=50;
				
		}
		else 
		{
				GUI.skin.button.fontSize=55;
				GUI.skin.label.fontSize=55;
				
		}
		if(AudioController.ButtonSound(Tools.ScaleRect(buttonBackRect,true,false), "Back"))
		{
				SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.MainMenu);
				Characterselection.instance.selectbutton.SetActive (true);
				Debug.Log ("back button is pressed");
		}
	}






	private void Move(bool next)
	{
		// A swipe made during an animation is dropped, not queued, so the next move always starts
		// from a settled slot.
		if (this.moving)
		{
			return;
		}
		Debug.Log ("location 2..");
		// Each slot is locationsSize.x plus both paddings wide. For example, with stPos.x 100, a
		// width of 300 and paddings of -40 and 20, the step is 280, so going next from location 0
		// targets 100 - 280 = -180.
		float destX = this.stPos.x + (locationsSize.x + locationsPadding.x + locationsPadding.width) * (this.currentLocation + ((next) ? 1 : -1)) * -1f;
		this.movingMotion = new MotionsCollection();
		this.movingMotion.AddMotion(Motion.AddMotion(this.gameObject, Motion.MotionType.Abstract, Motion.BehaviourType.FromTo, Motion.FunctionType.SquareRoot, LocationsListMovingTime, 0, new Vector3(this.startPosition.x, 0, 0), new Vector3(destX, 0, 0),  false, true));
		moving = true;
		// The new index and resting position are set only here, after the motion completes.
		this.movingMotion.OnMotionsEnd += () =>
		{
			this.moving = false;

			this.currentLocation += (next) ? 1 : -1;
			this.startPosition = new Vector2(destX, this.startPosition.y);
		};
	}
	
	private void Next()
	{
		
		if (this.currentLocation == this.locationsTextures.Count - 1)
		{
			return;
		}
				
			this.Move(true);
			
	}
	
	private void Previous()
	{
		if (this.currentLocation == 0)
		{
			return;
		}
		
		this.Move(false);
	}
}
