using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the person while a power-up runs; it comes off when its duration is over.
/// </summary>
public class PowerUp : MonoBehaviour {

	public enum PowerUpType {None, GoldenStaff, WormHole, WineBooster, TigerClaw}

	private const float BaseDuration = 10f;
	private const float DurationPerLevel = 2f;
	private static readonly Dictionary<PowerUpType, float> durations = new Dictionary<PowerUpType, float>();

	public PowerUpType powerUpType;
	private float startTime;

	/// <summary>
	/// Runs from 0 to 1 across the power-up's duration.
	/// </summary>
	public float Progress {
		get { return Mathf.Clamp01((Time.time - startTime) / Duration); }
	}

	private float Duration {
		get {
			float duration;
			return durations.TryGetValue(powerUpType, out duration) ? duration : BaseDuration;
		}
	}

	void Awake() {
		startTime = Time.time;
	}

	void Update() {
		if (Progress >= 1) {
			Destroy(this);
		}
	}

	/// <summary>
	/// Each upgrade level lengthens that power-up.
	/// </summary>
	public static void SetPowerUpDurationTimeForPowerUpType(PowerUpType type, int level) {
		durations[type] = BaseDuration + level * DurationPerLevel;
	}

	public static void UnattachPowerUps(GameObject gObj) {
		foreach (PowerUp powerUp in gObj.GetComponents<PowerUp>()) {
			Destroy(powerUp);
		}
	}
}
