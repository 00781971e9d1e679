/*
 * Exposes the scene's highscore, music and button clips through the static instance set in Awake.
 */
using UnityEngine;

public class SoundsProperties : MonoBehaviour {

	public static SoundsProperties Instance { get; private set; }
	public AudioClip highscoreSound;
	public AudioClip sceneMusicNormal;
	public AudioClip sceneMusicSurvival;
	public AudioClip buttonsSound;

	void Awake() {
		Instance = this;
	}
}
