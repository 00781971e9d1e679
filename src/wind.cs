/*
 * Unity component whose Start, Update and FixedUpdate methods are empty.
 */
using UnityEngine;

public class wind : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void FixedUpdate(){
	}
}
