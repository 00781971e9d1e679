/*
 * Counts the achievements reported in the current run and reports each one to the platform's
 * social service at full progress, then logs whether the report succeeded.
 */
using UnityEngine;

public static class AchievementsController {

	/// <summary>
	/// Achievements reported since the run began.
	/// </summary>
	private static int achievementsInGame;

	public static void ReportAchievement(string id) {
		achievementsInGame++;
		Social.ReportProgress(id, 100.0, success => {
			Debug.Log(success ? "Reported achievement " + id : "Failed to report achievement " + id);
		});
	}

	public static void ResetAchievementsInGameCounter() {
		achievementsInGame = 0;
	}
}
