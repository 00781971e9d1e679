// Stand-in for the Unity engine's player loop, and the small driver a host uses: register level
// builders, load a level, run a frame, place a tap, read what the last frame drew, said and played.
// Messages are found by name as Unity does: Awake and OnEnable when an object is first active,
// Start before its first Update, Update and OnGUI every frame, OnDisable on deactivation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
			public int frame;
		}

		class Invocation {
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float repeatRate;
		}

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static bool building, inFrame;
		static int pendingLevel = -1, frames;
		static double clock;
		static Vector2? tap;

		public static readonly List<DrawnControl> Drawn = new List<DrawnControl>();
		public static readonly List<string> Logs = new List<string>();
		public static readonly List<string> Sounds = new List<string>();
		public static readonly List<string> Urls = new List<string>();

		public static int Level { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return scene.ToList(); } }

		/// <summary>Forgets the scene, time, prefs, input and what was kept, as a new start of the player.</summary>
		public static void Reset() {
			kept.Clear();
			DestroyScene();
			routines.Clear();
			invocations.Clear();
			Drawn.Clear();
			Logs.Clear();
			Sounds.Clear();
			Urls.Clear();
			PlayerPrefs.DeleteAll();
			Input.touches = new Touch[0];
			Input.axes.Clear();
			Input.keysDown.Clear();
			Application.ResetDevice();
			RenderSettings.skybox = null;
			GUI.skin = null;
			clock = 0;
			Time.time = 0;
			Time.timeScale = 1;
			pendingLevel = -1;
			tap = null;
		}

		public static void LoadPrefs(string path) { PlayerPrefs.Load(path); }
		public static void SavePrefs(string path) { PlayerPrefs.Write(path); }

		public static void RegisterLevel(int level, Action build) { levels[level] = build; }

		/// <summary>Destroys the scene's objects but those kept, builds the level, then wakes what is active.</summary>
		public static void LoadLevel(int level) {
			pendingLevel = -1;
			Application.isLoadingLevel = false;
			DestroyScene();
			Level = level;
			building = true;
			try {
				levels[level]();
			} finally {
				building = false;
			}
			Wake(scene.ToList(), new HashSet<MonoBehaviour>());
		}

		/// <summary>Destroys every root object but those kept by DontDestroyOnLoad.</summary>
		static void DestroyScene() {
			foreach (GameObject g in scene.Where(g => g.transform.parent == null && !kept.Contains(g)).ToList()) {
				Destroy(g);
			}
		}

		/// <summary>Asked from a frame, the level loads at its end; the async one is loading until then.</summary>
		internal static void RequestLevel(int level, bool async) {
			if (!inFrame && !async) {
				LoadLevel(level);
				return;
			}
			Application.isLoadingLevel = async;
			pendingLevel = level;
		}

		/// <summary>A tap at a point of the screen in GUI coordinates (y down), taken by the next frame.</summary>
		public static void Tap(Vector2 point) { tap = point; }

		internal static bool TakeTap(DrawnControl control) {
			if (tap == null || !control.Rect.Contains(tap.Value) || !control.Visible.Contains(tap.Value)) {
				return false;
			}
			tap = null;
			return true;
		}

		/// <summary>Removes an object from the scene, so that it stays an asset to instantiate.</summary>
		public static void MakePrefab(GameObject prefab) {
			foreach (GameObject g in Tree(prefab)) {
				scene.Remove(g);
			}
		}

		public static void RunFrame(float seconds) {
			inFrame = true;
			frames++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			// What a Start activates starts in the same frame, before its first Update.
			for (List<MonoBehaviour> starting; (starting = Live().Where(b => !b.started).ToList()).Count > 0; ) {
				foreach (MonoBehaviour b in starting.Where(IsLive)) {
					b.started = true;
					Send(b, "Start", null);
				}
			}
			Each("Update");
			foreach (Invocation i in invocations.ToList()) {
				if (Time.time >= i.due && invocations.Contains(i)) {
					if (i.repeatRate < 0) {
						invocations.Remove(i);
					}
					i.due += i.repeatRate;
					Send(i.owner, i.method, null);
				}
			}
			foreach (Routine r in routines.ToList()) {
				if (!r.owner.gameObject.activeInHierarchy || r.owner.destroyed) {
					routines.Remove(r);
				} else if (frames > r.frame && Time.time >= r.resumeAt && routines.Contains(r)) {
					Step(r);
				}
			}
			Drawn.Clear();
			GUI.BeginFrame();
			// OnGUI runs once per frame here, unlike Unity, which calls it several times a frame,
			// once per GUI event such as layout, repaint and each input event.
			Each("OnGUI");
			tap = null;
			inFrame = false;
			if (pendingLevel >= 0) {
				LoadLevel(pendingLevel);
			}
		}

		static void Each(string message) {
			foreach (MonoBehaviour b in Live().ToList()) {
				if (b.started && IsLive(b)) {
					Send(b, message, null);
				}
			}
		}

		static IEnumerable<MonoBehaviour> Live() {
			return scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(IsLive);
		}

		static bool IsLive(MonoBehaviour b) {
			return !b.destroyed && b.isEnabled && b.gameObject.activeInHierarchy;
		}

		static List<GameObject> Tree(GameObject root) {
			List<GameObject> all = new List<GameObject> { root };
			foreach (Transform child in root.transform.children.ToList()) {
				all.AddRange(Tree(child.gameObject));
			}
			return all;
		}

		internal static void Register(GameObject g) { scene.Add(g); }

		internal static void Keep(Object target) {
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			kept.Add(g);
		}

		internal static Component AddComponent(GameObject g, Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = g;
			if (c is MonoBehaviour) {
				FillSerializedFields(c);
			}
			HashSet<MonoBehaviour> before = LiveIn(new List<GameObject> { g });
			g.components.Add(c);
			Wake(new List<GameObject> { g }, before);
			return c;
		}

		/// <summary>Public serializable class fields, lists and arrays start as empty instances, as the editor fills them.</summary>
		static void FillSerializedFields(object o) {
			foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				Type t = f.FieldType;
				if (f.GetValue(o) != null || f.IsInitOnly) {
					continue;
				}
				if (t.IsArray) {
					f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
				} else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)
					|| t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly) {
					f.SetValue(o, Activator.CreateInstance(t));
				}
			}
		}

		static HashSet<MonoBehaviour> LiveIn(List<GameObject> objects) {
			return new HashSet<MonoBehaviour>(objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(IsLive));
		}

		/// <summary>Awake for what became active the first time, then OnEnable or OnDisable for what changed.</summary>
		static void Wake(List<GameObject> objects, HashSet<MonoBehaviour> before) {
			if (building) {
				return;
			}
			foreach (GameObject g in objects) {
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) {
					if (!b.awoken && !b.destroyed && g.activeInHierarchy) {
						b.awoken = true;
						Send(b, "Awake", null);
					}
					bool live = IsLive(b);
					if (live && !b.enableSent) {
						b.enableSent = true;
						Send(b, "OnEnable", null);
					} else if (!live && b.enableSent && before.Contains(b)) {
						b.enableSent = false;
						Send(b, "OnDisable", null);
					}
				}
			}
		}

		internal static void SetActive(GameObject g, bool value, bool recursive) {
			List<GameObject> tree = Tree(g);
			HashSet<MonoBehaviour> before = LiveIn(tree);
			foreach (GameObject each in recursive ? tree : new List<GameObject> { g }) {
				each.activeSelf = value;
			}
			if (scene.Contains(g)) {
				Wake(tree, before);
			}
		}

		internal static void SetEnabled(Behaviour behaviour, bool value) {
			MonoBehaviour b = behaviour as MonoBehaviour;
			bool before = b != null && IsLive(b);
			behaviour.isEnabled = value;
			if (b != null && scene.Contains(b.gameObject)) {
				Wake(new List<GameObject> { b.gameObject }, before ? new HashSet<MonoBehaviour> { b } : new HashSet<MonoBehaviour>());
			}
		}

		/// <summary>
		/// Destruction takes effect at once in this stub, unlike Unity's Destroy, which is delayed
		/// until after the current Update loop.
		/// </summary>
		internal static void Destroy(Object obj) {
			if (obj == null || obj.destroyed) {
				return;
			}
			Component component = obj as Component;
			List<GameObject> tree = component == null ? Tree((GameObject)obj) : new List<GameObject>();
			List<MonoBehaviour> ending = component != null ? new List<MonoBehaviour> { component as MonoBehaviour }
				: tree.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			// Only OnDisable is sent here, unlike Unity, which also sends OnDestroy to each
			// destroyed behaviour after OnDisable.
			foreach (MonoBehaviour b in ending.Where(b => b != null && IsLive(b) && b.enableSent)) {
				b.enableSent = false;
				Send(b, "OnDisable", null);
			}
			obj.destroyed = true;
			if (component != null) {
				component.gameObject.components.Remove(component);
				return;
			}
			((GameObject)obj).transform.SetParent(null);
			foreach (GameObject g in tree) {
				g.destroyed = true;
				foreach (Component c in g.components) {
					c.destroyed = true;
				}
				scene.Remove(g);
				kept.Remove(g);
			}
		}

		/// <summary>Copies the object, its children and their components; references inside the copy point into it.</summary>
		internal static Object Instantiate(Object original) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Copy(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component).ToList()) {
				CopyFields(pair.Key, pair.Value, map);
			}
			copy.transform.position = source.transform.position;
			Wake(Tree(copy), new HashSet<MonoBehaviour>());
			return (Object)map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<object, object> map) {
			GameObject copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) {
				Copy(child.gameObject, map).transform.SetParent(copy.transform);
			}
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map) {
			Behaviour behaviour = from as Behaviour;
			if (behaviour != null) {
				((Behaviour)to).isEnabled = behaviour.isEnabled;
			}
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				// Copies every instance field, private and unserialized ones included, unlike
				// Unity's Instantiate, which copies only serialized fields and leaves the others
				// at their constructor values.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(from);
					object mapped;
					if (value != null && map.TryGetValue(value, out mapped)) {
						value = mapped;
					}
					if (f.Name != "children" && f.Name != "parentTransform") {
						f.SetValue(to, value);
					}
				}
			}
		}

		internal static MethodInfo Method(Type type, string name, int parameters) {
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type t = type; method == null && t != null; t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				}
				methods[key] = method;
			}
			return method;
		}

		internal static void Send(MonoBehaviour behaviour, string message, object value) {
			MethodInfo method = Method(behaviour.GetType(), message, value == null ? 0 : 1);
			if (method == null) {
				return;
			}
			try {
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				// As in Unity, a script's exception is logged and the other scripts go on.
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + behaviour.GetType().Name + "." + message + ")");
			}
		}

		/// <summary>Runs the routine to its first yield now, as Unity does; the rest in later frames.</summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps) {
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r) {
			bool more = false;
			try {
				more = r.steps.MoveNext();
			} catch (Exception e) {
				Debug.Log(e.GetType().Name + ": " + e.Message + " (" + r.owner.GetType().Name + " coroutine)");
			}
			if (!more) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			// Only WaitForSeconds is honoured here; any other yielded value resumes the routine on
			// the next frame. Unity differs: a yielded nested coroutine, for one, makes the caller
			// wait until that coroutine finishes.
			r.resumeAt = wait == null ? Time.time : Time.time + wait.seconds;
			r.frame = frames;
		}

		internal static void StopCoroutines(MonoBehaviour owner) { routines.RemoveAll(r => r.owner == owner); }

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeatRate) {
			invocations.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeatRate = repeatRate });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method) {
			invocations.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}

		internal static void Played(AudioClip clip) {
			if (clip != null) {
				Sounds.Add(clip.name);
			}
		}
	}
}
