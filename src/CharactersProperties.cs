/*
 * Holds one character model per vehicle or look, filled in when the scene is built. The static
 * Instance, set in Awake, is the most recently awakened holder.
 */
using UnityEngine;

public class CharactersProperties : MonoBehaviour {

	public static CharactersProperties Instance { get; private set; }
	public GameObject TheFatDragonAnimation;
	public GameObject HoverBoardAnimation;
	public GameObject StolenCapeAnimation;
	public GameObject UFOFromPlutoAnimation;
	public GameObject RoosterAnimation;
	public GameObject RoosterAnimation1;
	public GameObject RoosterAnimation2;
	public GameObject RoosterAnimation3;
	public GameObject RoosterAnimation4;
	public GameObject RoosterAnimation5;
	public GameObject newmaleChar;
	public GameObject carlos;

	void Awake() {
		Instance = this;
	}
}
