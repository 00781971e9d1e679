/*
 * Keeps one shared instance with two audio sources created in Awake. One-shot sounds go through
 * the first source and looping music through the second. The static button helpers wrap
 * GUI.Button.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	public static AudioController Instance { get; private set; }
	public AudioClip ButtonsSound;

	private AudioSource soundSource;
	private AudioSource musicSource;

	void Awake() {
		Instance = this;
		soundSource = gameObject.AddComponent<AudioSource>();
		musicSource = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Draws the button and plays the button sound when it is pressed.
	/// </summary>
	public static bool ButtonSound(Rect rect, string text) {
		return Pressed(GUI.Button(rect, text));
	}

	public static bool ButtonSound(Rect rect, string text, GUIStyle style) {
		return Pressed(GUI.Button(rect, text, style));
	}

	public static bool ButtonSound(Rect rect, Texture2D texture) {
		return Pressed(GUI.Button(rect, texture));
	}

	/// <summary>
	/// GUI.Button returns true on the frame the click completes, so the sound plays once per press.
	/// </summary>
	private static bool Pressed(bool pressed) {
		if (pressed) {
			PlayButtonSound(Instance.ButtonsSound);
		}
		return pressed;
	}

	public static void PlayButtonSound(AudioClip clip) {
		PlaySound(clip);
	}

	public static void PlaySound(AudioClip clip) {
		// The sources exist only after Awake has run, and every static call goes through Instance.
		Instance.soundSource.PlayOneShot(clip);
	}

	public static void PlayMusic(AudioClip clip) {
		Instance.musicSource.clip = clip;
		Instance.musicSource.loop = true;
		Instance.musicSource.Play();
	}

	public static void StopMusic() {
		Instance.musicSource.Stop();
	}
}
