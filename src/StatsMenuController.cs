/*
 * Draws the stats screen with Unity's immediate-mode GUI on every OnGUI pass: a "Single Fly"
 * header, a label/value list built from PlayerPrefs and StatsController, a second list built with
 * no entries, and a Back button. Before each list, button and label font sizes are picked from the
 * screen height. Pressing Back switches SelectModeSceneController to the main menu and re-enables
 * the character-selection button.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatsMenuController : MonoBehaviour {
	
	public GUISkin menuSkin;
	public GUISkin inGameSkin;
	void Start () {


	}

	public Rect singleHeaderRect;
	public Rect singleHeaderRect1;
	public Rect singleHeaderRect2;
	public Rect singleTextRect;
	public Vector2 singleTextPadding;
	
	
	public Rect totalHeaderRect;
	public Rect totalTextRect;
	public Vector2 totalTextPadding;
	
	public Rect buttonBackRect;
	
	// Update is called once per frame
	void Update () {
		

		}
	
	void OnGUI()
	{
		GUI.skin = menuSkin;
		
		// The style is rebuilt on every GUI pass, with a fixed size of 30 and white text.
		GUIStyle header = new GUIStyle { font = menuSkin.font, fontSize = 30, alignment = TextAnchor.MiddleCenter, normal = { textColor = new Color(1,1,1) } };
		GUI.Label(Tools.ScaleRect(singleHeaderRect, true, false), "Single Fly", header);
		// The max time is shown exactly as stored under "statstimer", with no formatting.
		var singleFlyDict = new Dictionary<string, string>{{"Max Time:", PlayerPrefs.GetString("statstimer")}, {"Letters Collected:", string.Format("{0}", StatsController.Instance.totalalphabets)}};


		// Checked in order: a 1500-pixel-high screen fails the first three tests and gets size 50,
		// while 2000 or more gets 43.
		if(Screen.height <= 520){
			// GUI.skin is menuSkin here, so these sizes are written into that skin and carry into
			// later draws.
			GUI.skin.button.fontSize = 16;
			GUI.skin.label.fontSize = 17;
		}
		else if(Screen.height <= 1200){
			GUI.skin.button.fontSize = 35;
			GUI.skin.label.fontSize = 35;
		}
		
		else if(Screen.height >= 2000){
			GUI.skin.button.fontSize = 43;
			GUI.skin.label.fontSize = 43;
		}
		else{
			GUI.skin.button.fontSize = 50;
			GUI.skin.label.fontSize = 50;
	}
		MenuScreen.DisplayListPair(singleFlyDict, menuSkin, inGameSkin.font, menuSkin.font, singleTextRect, singleTextPadding);
		
		//total
		
		
		  var totalFlyDict = new Dictionary<string, string>();
		  
		// Same height tiers as above, except the smallest screens get label size 16 rather than
		// 17.
		if(Screen.height <= 520){
			GUI.skin.button.fontSize = 16;
			GUI.skin.label.fontSize = 16;
		}
		else if(Screen.height <= 1200){
			GUI.skin.button.fontSize = 35;
			GUI.skin.label.fontSize = 35;
		}
		
		else if(Screen.height >= 2000){
			GUI.skin.button.fontSize = 43;
			GUI.skin.label.fontSize = 43;
		}
		else{
			GUI.skin.button.fontSize = 50;
			GUI.skin.label.fontSize = 50;
		}
		MenuScreen.DisplayListPair(totalFlyDict, menuSkin, inGameSkin.font, menuSkin.font, totalTextRect, totalTextPadding);
		
		//back button
		
		if(AudioController.ButtonSound(Tools.ScaleRect(buttonBackRect, true, false), "Back"))
		{
			// The main menu is shown before the select button is re-enabled, all within the same
			// GUI pass as the click.
			SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.MainMenu);
			Characterselection.instance.selectbutton.SetActive(true);
			Debug.Log("back button is pressed");
			
		}	
	}
}
