/*
 * Publishes itself as instance in Start, so instance stays null until this object's first frame.
 */
using UnityEngine;

public class Characterselection : MonoBehaviour {

	public GameObject selectbutton;

	public static Characterselection instance;

	void Start () {
		instance = this;
	}
}
