using UnityEngine;

public class animationspeed : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
		// The Animation component must hold a "flying" state; 0.8 plays it at 80% speed.
		gameObject.animation["flying"].speed = 0.8f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
