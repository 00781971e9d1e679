using UnityEngine;


public class selectionvalue : MonoBehaviour 
{
	/// <summary>
	/// This is a per-instance field, so each new instance logs again.
	/// </summary>
	bool once = true;
	// Use this for initialization
	void Start () 
	{
		if(once==true)
		{
			Debug.Log("setting zero here");
			once = false;
		}
	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	
}
