/*
 * Turns a click on a language button into a spoken clip and a location change. The click is routed
 * by object name to an Action_ handler, which plays a clip and locks every button in btn. After
 * one second it runs a location and unlocks them.
 */
using UnityEngine;
using System.Collections;

public class Freanch_PlayScript : MonoBehaviour {
	
	public GameObject Destination;
	public AudioClip English;
	public AudioClip Spanish;
	public AudioClip French;
	public static Freanch_PlayScript instance;
	public GameObject[] btn;
	
	void Start() {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseUpAsButton()
	{
		// The object's name picks the handler, so a button named French calls Action_French on
		// Destination.
		Destination.SendMessage("Action_" + name);
	}
	
	public void Action_English()
	{
	
			AudioController.PlayButtonSound(English);
			StartCoroutine(playEnglish());
			
			// Disabling the colliders blocks further clicks until the coroutine re-enables them.
			for(int i = 0; i < btn.Length; i++)
			{	
				btn[i].GetComponent<BoxCollider>().enabled = false;	
			}
			
	}
	
	
	public void Action_French()
	{
		
			AudioController.PlayButtonSound(French);
			StartCoroutine(playFrench());
			for(int i = 0; i < btn.Length; i++)
			{	
				btn[i].GetComponent<BoxCollider>().enabled = false;	
			}
	}
	
	
	public void Action_Spanish()
	{
	
			AudioController.PlayButtonSound(Spanish);
			StartCoroutine(playSpanish());
			for(int i = 0; i < btn.Length; i++)
			{	
				btn[i].GetComponent<BoxCollider>().enabled = false;	
			}
	}
	
	IEnumerator playFrench()
	{
			yield return new WaitForSeconds(1f);	
			// French runs location 2, English uses 0 and Spanish 3.
			LocationMenuController.RunLocation(2);
			for(int i = 0; i < btn.Length; i++){	
				btn[i].GetComponent<BoxCollider>().enabled = true;	
			}
	}
	
	
	IEnumerator playSpanish()
	{
		
			yield return new WaitForSeconds(1f);	
			LocationMenuController.RunLocation(3);
			for(int i = 0; i < btn.Length; i++)
			{	
				btn[i].GetComponent<BoxCollider>().enabled = true;	
			}
	}
	
	IEnumerator playEnglish()
	{
			yield return new WaitForSeconds(1f);	
			LocationMenuController.RunLocation(0);
			for(int i = 0; i < btn.Length; i++)
			{	
				btn[i].GetComponent<BoxCollider>().enabled = true;	
			}
	}
}
