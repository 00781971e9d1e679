using UnityEngine;

public class charactervalue : MonoBehaviour {
	
	
	public GameObject atoz;
	
	public static charactervalue instance;
	// Use this for initialization
	void Start () {
		instance = this;
		if(PlayerPrefs.HasKey("characterunlock"))
		{
	
		}
		else
		{
			// Seeded only when the key is absent, so a stored unlock value is kept.
			PlayerPrefs.SetInt("characterunlock",0);	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
