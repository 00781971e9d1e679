// Stand-in for Unity 4.x's objects, components and assets: only the members the game's scripts call.
// Messages, activation, coroutines and invokes run through Host, the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy(Object obj) { Host.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target) { Host.Keep(target); }
		public static Object Instantiate(Object original) { return Host.Instantiate(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Host.Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Gives the bare name, where Unity's Object.ToString adds the type in parentheses after
		/// it.
		/// </summary>
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;

		/// <summary>
		/// Any string is accepted as a tag here, where Unity throws when the tag is not defined in
		/// its tag manager.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.Register(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value) { Host.SetActive(this, value, false); }
		public void SetActiveRecursively(bool state) { Host.SetActive(this, state, true); }

		public T AddComponent<T>() where T : Component, new() { return (T)Host.AddComponent(this, typeof(T)); }

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				Host.Send(behaviour, methodName, value);
			}
		}

		public static GameObject Find(string name) {
			// Matches whole names only, where Unity reads a name containing a slash as a path
			// through the hierarchy.
			return Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag) {
			// An undefined tag simply finds nothing here, where Unity throws for a tag that is not
			// defined.
			return Host.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	/// <summary>Position by translation alone: rotation and scale are kept but not applied.</summary>
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				SetParent(value);
				position = world;
			}
		}

		internal void SetParent(Transform value) {
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add(this);
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		public Vector3 InverseTransformPoint(Vector3 point) { return point - position; }
	}

	public class Behaviour : Component {
		internal bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set { Host.SetEnabled(this, value); }
		}
	}

	public class Coroutine { }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, enableSent;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName) {
			return Host.StartCoroutine(this, (IEnumerator)Host.Method(GetType(), methodName, 0).Invoke(this, null));
		}

		public void StopAllCoroutines() { Host.StopCoroutines(this); }

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Host.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { Host.CancelInvokes(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class AudioClip : Object { }

	public class AnimationClip : Object { }

	public class Material : Object {
		public Color color = Color.white;
	}

	public static class RenderSettings {
		public static Material skybox;
	}

	public class GUIText : Behaviour {
		public string text;
		public Font font;
		public int fontSize;
		public TextAnchor anchor;
		public FontStyle fontStyle;
		public Material material = new Material();
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Camera : Behaviour { }

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class AnimationState {
		public float speed = 1f;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				AnimationState state;
				return states.TryGetValue(name, out state) ? state : null;
			}
		}

		/// <summary>
		/// The clip argument is ignored and only a state of speed 1 is stored under the new name,
		/// where Unity adds the clip itself to play.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState(); }
	}

	/// <summary>Sound is a device: the source plays nothing and keeps what it was asked to play.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;

		public void Play() { Host.Played(clip); }

		public void Stop() { }

		public void PlayOneShot(AudioClip oneShot) { Host.Played(oneShot); }
	}
}
