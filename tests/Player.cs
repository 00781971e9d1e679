using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A player of the example's scenes: a new start of the game, its steps, and what the screen shows.
/// </summary>
public static class Player {

	/// <summary>A new start: level 0, no prefs but those given, and the statics of an earlier start cleared.</summary>
	public static void Start(params (string key, int value)[] prefs) {
		typeof(GameController).GetProperty("IsPaused").SetValue(null, false);
		PersonController.stopped = false;
		PersonController.triggerOnce = false;
		PersonController.Vehicle = PersonController.PlayerVehicle.None;
		unlockallchar.transactionInProgress = false;
		AndroidIAP.queryInventoryDone = false;
		GoogleIAB.TestPurchasesSucceed = false;
		Program.Start();
		foreach ((string key, int value) in prefs) {
			PlayerPrefs.SetInt(key, value);
		}
	}

	public static string Step(string step) { return Program.Apply(step); }

	public static void Steps(params string[] steps) {
		foreach (string step in steps) {
			Program.Apply(step);
		}
	}

	public static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Host.RunFrame(Program.FrameTime);
		}
	}

	/// <summary>Frames of one second each.</summary>
	public static void Seconds(int count) {
		for (int i = 0; i < count; i++) {
			Host.RunFrame(1);
		}
	}

	/// <summary>The text or texture name of each control the last frame drew.</summary>
	public static List<string> Controls { get { return Host.Drawn.Select(c => c.Text).ToList(); } }

	public static bool Shows(string text) { return Controls.Contains(text); }

	public static string Text(string name) { return GameObject.Find(name).guiText.text; }

	/// <summary>Starts level 1 as the language buttons do.</summary>
	public static void StartRun(string language = "English") {
		Steps("Play", "click:" + language);
		Frames(33);
	}

	public static T Private<T>(object target, string field) {
		return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(target);
	}
}
