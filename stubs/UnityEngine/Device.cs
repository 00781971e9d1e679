// Stand-in for Unity 4.x's device and platform classes: time, screen, input, prefs, resources,
// application, log and the sign-in service. Only the members the game's scripts call; the host
// (Host and the public setters here) plays the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen {
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public class Gyroscope {
		public Vector3 rotationRate;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static readonly Gyroscope gyro = new Gyroscope();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static float GetAxis(string axisName) {
			float value;
			// An axis name that was never set gives 0 in this stub, unlike Unity, which throws an
			// ArgumentException for an axis that is not set up in the input manager.
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		/// <summary>
		/// This stub gives only the sign (-1, 0 or 1) of the value set for the axis, whereas
		/// Unity's GetAxisRaw gives the unsmoothed input, which from a joystick can lie anywhere
		/// between -1 and 1.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return Math.Sign(GetAxis(axisName)); }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	/// <summary>Kept in memory; the host may load and save them from a file, as a device keeps them.</summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Writes nothing in this stub, unlike Unity's Save, which writes the prefs to disk; here
		/// they reach a file only through the host's Write.
		/// </summary>
		public static void Save() { }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { values[key] = value; }

		static T Get<T>(string key, T defaultValue) {
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		internal static void Load(string path) {
			values.Clear();
			foreach (string line in File.ReadAllLines(path)) {
				string[] parts = line.Split(new[] { '\t' }, 3);
				if (parts.Length == 3) {
					values[parts[1]] = parts[0] == "int" ? (object)int.Parse(parts[2]) : parts[2];
				}
			}
		}

		internal static void Write(string path) {
			File.WriteAllLines(path, values.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
		}
	}

	/// <summary>Loads the placeholder file of that name under Resources/ beside the build; the extension gives the type.</summary>
	public static class Resources {
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) {
			Object asset;
			if (loaded.TryGetValue(path, out asset)) {
				return asset;
			}
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
			if (file == null) {
				return null;
			}
			switch (Path.GetExtension(file)) {
			case ".png":
				byte[] header = File.ReadAllBytes(file);
				asset = new Texture2D(BigEndian(header, 16), BigEndian(header, 20));
				break;
			case ".guiskin":
				asset = new GUISkin();
				break;
			case ".ttf":
				asset = new Font();
				break;
			default:
				return null;
			}
			asset.name = path;
			loaded[path] = asset;
			return asset;
		}

		static int BigEndian(byte[] bytes, int at) {
			return (bytes[at] << 24) | (bytes[at + 1] << 16) | (bytes[at + 2] << 8) | bytes[at + 3];
		}
	}

	public static class Application {
		public static RuntimePlatform platform { get; set; }
		public static NetworkReachability internetReachability { get; set; }
		public static bool isLoadingLevel { get; internal set; }

		static Application() { ResetDevice(); }

		internal static void ResetDevice() {
			platform = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
				: RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			isLoadingLevel = false;
		}

		public static void LoadLevel(int index) { Host.RequestLevel(index, false); }
		public static void LoadLevelAsync(int index) { Host.RequestLevel(index, true); }

		/// <summary>Keeps the address; nothing is fetched.</summary>
		public static void OpenURL(string url) { Host.Urls.Add(url); }
	}

	public static class Debug {
		public static void Log(object message) { Host.Logs.Add(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, where Debug.Break pauses the editor.
		/// </summary>
		public static void Break() { }
	}

	/// <summary>The sign-in service: the player is never signed in, and every call answers failure or nothing.</summary>
	public static class Social {
		public static readonly ILocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
		public static void LoadScores(string leaderboardID, Action<IScore[]> callback) { callback(new IScore[0]); }
		public static void ShowLeaderboardUI() { Debug.Log("Social: leaderboard UI needs a signed-in player"); }
		public static void ShowAchievementsUI() { Debug.Log("Social: achievements UI needs a signed-in player"); }

		class LocalUser : ILocalUser {
			public bool authenticated { get { return false; } }
			public string userName { get { return ""; } }
			public string id { get { return ""; } }
			public bool underage { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface IScore { }

	public interface ILocalUser {
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
		bool underage { get; }
		void Authenticate(Action<bool> callback);
	}
}
