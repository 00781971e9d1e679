/*
 * Switches the mode-selection scene between its menu screens by activating one menu's GameObject
 * and deactivating the previous one. Awake publishes the static Instance, clears
 * UIController.GameRunning and hides every menu, and Start then shows the main menu unless
 * GameRunning has been set again by then. Other scripts move between screens through SetUiType,
 * which carries cloud positions from the old menu into the new one.
 */
using UnityEngine;

public class SelectModeSceneController : MonoBehaviour {

	public enum UIType
	{
		MainMenu,
		OptionsMenu,
		StatsMenu,
		StoreMenu,
		BottlesMenu,
		LocationMenu,
		/// <summary>
		/// None has no menu, so GetMenu returns null for it and hiding or showing it does nothing.
		/// </summary>
		None = 10,
	}
	public UIType CurrentType{get;private set;}
	public MenuScreen mainMenu;
	public MenuScreen optionsMenu;
	public MenuScreen statsMenu;
	public MenuScreen storeMenu;
	public MenuScreen bottlesMenu;
	public MenuScreen locationMenu;
	private MenuScreen GetMenu(UIType type)
	{
		switch(type)
		{
		case UIType.MainMenu:
			return mainMenu;
		case UIType.OptionsMenu:
			return optionsMenu;
		case UIType.StatsMenu:
			return statsMenu;
		case UIType.StoreMenu:
			return storeMenu;
		case UIType.BottlesMenu: 
			return bottlesMenu;
		case UIType.LocationMenu:
			return locationMenu;
		}
		return null;
	}
	private void SetMenuVisibility(UIType type, bool v)
	{
		MenuScreen menu = GetMenu(type);
		if(menu != null)
		{
			menu.gameObject.SetActive(v);
		}
	}
	public void HideMenu(UIType type)
	{
		SetMenuVisibility(type, false);
	}
	private void ShowMenu(UIType type)
	{
		SetMenuVisibility(type, true);
		MenuScreen menu = GetMenu(type);
		if(menu != null)
		{
			// Runs after the GameObject is activated, so the cloud timing restarts from the moment
			// the menu appears.
			menu.ResetCloudsDeltaTime();
		}
	}


	public static SelectModeSceneController Instance;
	public void SetUiType(UIType type)
	{
		// CurrentType starts as MainMenu (enum value 0), so the first call hides the main menu.
		MenuScreen last = GetMenu(CurrentType);
		MenuScreen next = GetMenu(type);
		// Clouds carry over only when both menus exist, as many as both lists hold.
		if(last != null && next != null)
		{
			for(int i = 0; i != next.clouds.Count && i != last.clouds.Count; i++)
			{
				next.clouds[i].startingPos = last.clouds[i].pos;
				next.clouds[i].pos = last.clouds[i].pos;
			}
		}
		// If type equals CurrentType, the menu is hidden and then shown again, which still resets
		// its cloud timing.
		HideMenu(CurrentType);
		ShowMenu(type);
		CurrentType = type;
	}
	void Awake () {
		Instance = this;
		UIController.GameRunning = false;
		HideMenu(UIType.MainMenu);
		HideMenu(UIType.OptionsMenu);
		HideMenu(UIType.StatsMenu);
		HideMenu(UIType.StoreMenu);
		HideMenu(UIType.BottlesMenu);
		HideMenu(UIType.LocationMenu);
		
	}
	void Start () {
		if(!UIController.GameRunning)
		{
			ShowMenu(UIType.MainMenu);
		}
	}
	
	void Update () {

	}
}
