using UnityEngine;

public class TextMeshDisable : MonoBehaviour {
	
	void Start () {		
	}
	
	void Update () {		
	}
	
	void OnEnable()
	{
		// Clearing pending invokes restarts the three-second countdown on each re-enable.
		CancelInvoke();
		Invoke("RemoveObject", 3f);
	}
	
	void RemoveObject()
	{
		gameObject.SetActive(false);
	}	
}
