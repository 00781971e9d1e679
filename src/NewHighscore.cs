/*
 * Animates a highscore banner once the score passes both the saved highest score and 1000. It
 * flies in over one second from x −1.7 to 0.25, holds for 1.5 seconds, then flies out to 1.7 over
 * one second and clears showHighscore. The banner's alpha is set to 0 while the player is stopped
 * or the game is paused.
 */
using UnityEngine;

public class NewHighscore : MonoBehaviour {

    private const float showTime = 1.5f;
    private const float flyTime = 1f;
    private const int minHighscore = 1000;
    private const float startX = -1.7f;
    private const float finishX = 1.7f;

    private bool started;
    public bool showHighscore = true;
    private float currentX;
    private float currentAlpha;
    private float startTime;
    private float screenMultiplier;
    private float messageX = 0.25f;

    public static NewHighscore Instance;
    public AudioClip highscoreSound;

    void Awake() {
        Instance = this;
    }

    void Start() {
        highscoreSound = SoundsProperties.Instance.highscoreSound;
        screenMultiplier = Screen.height / 910f;
        started = false;
    }
    
    void Update() {

        // A score under 1000, as at the start of a new game, re-arms the banner.
        if (StatsController.Instance.Score < minHighscore) {
            showHighscore = true;
        }

        if (PersonController.stopped) {
            transform.guiTexture.color = new Color(transform.guiTexture.color.r, transform.guiTexture.color.g, transform.guiTexture.color.b, 0);
        }

        if (!PersonController.stopped && !GameController.IsPaused) {
            if (StatsController.Instance.Score > StatsController.Instance.HighestScore && showHighscore && !started && StatsController.Instance.Score > minHighscore) {
                started = true;
                transform.position = new Vector3(startX, transform.position.y, transform.position.z);
                currentX = transform.position.x;
                currentAlpha = 0;
                startTime = Time.time;
                AudioController.PlaySound(highscoreSound);
            }

            if (started) {
                if (Time.time <= startTime + flyTime) {
                    currentX = Mathf.Lerp(startX, messageX, (Time.time - startTime)/(flyTime));
                    // Alpha runs from −2 to 1, so the banner stays invisible until two thirds of
                    // the flight, about 0.67 s.
                    currentAlpha = Mathf.Lerp(-2, 1, (Time.time - startTime)/(flyTime));
                }

                // Between 1 s and 2.5 s neither branch runs, so the banner holds at 0.25 with full
                // alpha.
                if (Time.time > startTime + flyTime + showTime) {
                    currentX = Mathf.Lerp(messageX, finishX, (Time.time - startTime - (flyTime) - showTime)/(flyTime));
                    currentAlpha = Mathf.Lerp(1, -2, (Time.time - startTime - (flyTime) - showTime) / (flyTime));
                }

                transform.position = new Vector3(currentX, transform.position.y, transform.position.z);
                transform.guiTexture.color = new Color(transform.guiTexture.color.r, transform.guiTexture.color.g, transform.guiTexture.color.b, currentAlpha);
                // After 3.5 s the animation stops, and it won't show again until re-armed.
                if (Time.time > startTime + flyTime + showTime + flyTime) {
                    started = false;
                    showHighscore = false;
                }
            }
        } else {
            transform.guiTexture.color = new Color(transform.guiTexture.color.r, transform.guiTexture.color.g, transform.guiTexture.color.b, 0);
        }
    }
}
