using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does the engine's part and no more. Builds level 0, runs a frame, then applies each
/// step as a player would and prints what the frame after it said, played, opened and showed.
/// </summary>
public static class Program {
	public const float FrameTime = 1f / 30;

	public static int Main(string[] args) {
		List<string> steps = args.ToList();
		string prefs = null;
		int option = steps.IndexOf("--prefs");
		if (option >= 0 && option + 1 < steps.Count) {
			prefs = steps[option + 1];
			steps.RemoveRange(option, 2);
		}
		Start(prefs != null && File.Exists(prefs) ? prefs : null);
		foreach (string step in steps) {
			Console.WriteLine("> " + step);
			Console.Write(Apply(step));
		}
		if (prefs != null) {
			Host.SavePrefs(prefs);
		}
		return 0;
	}

	/// <summary>A new player on a 640x960 phone: level 0 built and one frame run.</summary>
	public static void Start(string prefsFile = null) {
		Host.Reset();
		Screen.width = 640;
		Screen.height = 960;
		if (prefsFile != null) {
			Host.LoadPrefs(prefsFile);
		}
		Host.RegisterLevel(0, Scenes.BuildLevel0);
		Host.RegisterLevel(1, Scenes.BuildLevel1);
		Host.LoadLevel(0);
		Host.RunFrame(FrameTime);
	}

	/// <summary>Applies one step, runs a frame, and returns what that printed.</summary>
	public static string Apply(string step) {
		Host.Logs.Clear();
		Host.Sounds.Clear();
		Host.Urls.Clear();
		string[] parts = step.Split(new[] { ':' }, 2);
		string said = (parts.Length == 2 ? Act(parts[0], parts[1]) : null) ?? TapControl(step);
		Host.RunFrame(FrameTime);
		return said + Screenshot();
	}

	static string Act(string verb, string what) {
		switch (verb) {
		case "click":
			// The engine's raycast: only an object with an enabled collider takes the tap.
			GameObject target = Host.Objects.FirstOrDefault(g => g.name == what && g.activeInHierarchy
				&& g.GetComponents<Collider>().Any(c => c.enabled));
			if (target == null) {
				return "no object to click: " + what + "\n";
			}
			target.SendMessage("OnMouseUpAsButton");
			return "";
		case "hit":
			GameObject hit = Host.Objects.FirstOrDefault(g => g.name == what && g.GetComponent<Collider>() != null);
			if (hit == null) {
				return "no object to hit: " + what + "\n";
			}
			PersonController.Instance.gameObject.SendMessage("OnTriggerEnter", hit.GetComponent<Collider>());
			return "";
		case "swipe":
			Swipe(what);
			return "";
		case "wait":
			Wait(float.Parse(what, System.Globalization.CultureInfo.InvariantCulture));
			return "";
		}
		return null;
	}

	/// <summary>A touch that begins mid-screen and moves a third of the screen, over three frames.</summary>
	static void Swipe(string direction) {
		Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Vector2 move = direction == "left" ? new Vector2(-Screen.width / 3f, 0) : direction == "right" ? new Vector2(Screen.width / 3f, 0)
			: direction == "up" ? new Vector2(0, Screen.height / 3f) : new Vector2(0, -Screen.height / 3f);
		Input.touches = new[] { new Touch { fingerId = 1, position = start, phase = TouchPhase.Began } };
		Host.RunFrame(FrameTime);
		Input.touches = new[] { new Touch { fingerId = 1, position = start + move, deltaPosition = move, phase = TouchPhase.Moved } };
		Host.RunFrame(FrameTime);
		Input.touches = new[] { new Touch { fingerId = 1, position = start + move, phase = TouchPhase.Ended } };
		Host.RunFrame(FrameTime);
		Input.touches = new Touch[0];
	}

	/// <summary>Frames paced in real time, so wall-clock code agrees with Time.time.</summary>
	public static void Wait(float seconds) {
		Stopwatch clock = Stopwatch.StartNew();
		int frames = (int)Math.Round(seconds / FrameTime);
		for (int i = 1; i <= frames; i++) {
			Host.RunFrame(FrameTime);
			int ahead = (int)(i * FrameTime * 1000 - clock.ElapsedMilliseconds);
			if (ahead > 0) {
				Thread.Sleep(ahead);
			}
		}
	}

	/// <summary>Taps the centre of the control with that text or texture name ("Buy#2" for the second).</summary>
	static string TapControl(string name) {
		int nth = 1;
		int hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth)) {
			name = name.Substring(0, hash);
		} else {
			nth = 1;
		}
		DrawnControl control = Host.Drawn.Where(c => c.Text == name).Skip(nth - 1).FirstOrDefault();
		if (control == null) {
			return "no control to tap: " + name + "\n";
		}
		Host.Tap(new Vector2(control.Rect.x + control.Rect.width / 2, control.Rect.y + control.Rect.height / 2));
		Host.RunFrame(FrameTime);
		return "";
	}

	/// <summary>What the last frame said, played, opened and showed.</summary>
	public static string Screenshot() {
		StringWriter o = new StringWriter();
		Host.Logs.ForEach(l => o.WriteLine("log: " + l));
		Host.Sounds.ForEach(s => o.WriteLine("sound: " + s));
		Host.Urls.ForEach(u => o.WriteLine("url: " + u));
		foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy)) {
			GUIText text = g.GetComponent<GUIText>();
			if (text != null && text.enabled && text.text != null) {
				o.WriteLine("text: " + text.text);
			}
			GUITexture texture = g.GetComponent<GUITexture>();
			if (texture != null && texture.enabled && texture.texture != null && texture.color.a > 0) {
				o.WriteLine("texture: " + texture.texture.name);
			}
		}
		Host.Drawn.ForEach(c => o.WriteLine(c.Kind + ": " + c.Text));
		return o.ToString();
	}
}
