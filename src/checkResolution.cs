/*
 * Keeps an object across scene loads that draws the current screen width and height as a label.
 */
using UnityEngine;

public class checkResolution : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad(this.gameObject);
	}
	
	void OnGUI ()
	{
		GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.width * 0.5f, Screen.height * 0.3f), Screen.width + " : " + Screen.height);
	}
}
