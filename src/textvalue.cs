using UnityEngine;


public class textvalue : MonoBehaviour {

	public int alphabetcollected;

	/// <summary>
	/// Refers to whichever instance ran Start last.
	/// </summary>
	public static textvalue instance;
	// Use this for initialization
	void Start () {
	
		instance=this;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
