// Stand-in for the Unity engine: only the members the scripts and the host in play/ call, and a
// frame step of Unity's fixed 0.02 s. No physics solver, renderer or sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// What the host calls to run the game: the first scene, then one frame step at a time.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static int steps;
		internal static string next;
		static Action<string> build;

		/// <summary>
		/// Unlike Unity, PlayerPrefs live only in memory and Start clears them, so each boot begins
		/// with nothing saved.
		/// </summary>
		public static void Start (Action<string> builder, string scene) {
			objects.Clear();
			PlayerPrefs.ints.Clear();
			steps = 0;
			build = builder;
			next = scene;
			Load();
		}

		public static void Step () {
			steps++;
			List<MonoBehaviour> fresh = Scripts().Where(b => !b.started).ToList();
			fresh.ForEach(b => b.started = true);
			// Awake is held back to the first step after a script is added and runs just before
			// Start, while Unity calls Awake as soon as the object is created or loaded.
			fresh.ForEach(b => GameObject.Call(b, "Awake", null));
			fresh.ForEach(b => GameObject.Call(b, "Start", null));
			// Each step runs FixedUpdate and Update exactly once, while Unity may run FixedUpdate
			// zero or several times per frame.
			Send("FixedUpdate");
			Scripts().ForEach(b => b.Resume());
			Send("Update");
			Send("OnPreCull");
			if (next != null) {
				Load();
			}
		}

		static List<GameObject> Live () {
			return objects.Where(o => o.active).ToList();
		}

		static List<MonoBehaviour> Scripts () {
			return Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static void Send (string message) {
			Live().ForEach(o => o.SendMessage(message));
		}

		static void Load () {
			objects.RemoveAll(o => !o.kept);
			Application.loadedLevelName = next;
			next = null;
			build(Application.loadedLevelName);
			Send("OnLevelWasLoaded");
		}
	}

	public class Object {
		/// <summary>
		/// Only a GameObject can be passed here; Unity also accepts a component and keeps its
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject) target).kept = true;
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true, kept;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.active && o.name == name);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		IEnumerable<GameObject> Children () {
			return Engine.objects.Where(o => o.transform.parent == transform).ToList();
		}

		public Component[] GetComponentsInChildren (Type type) {
			return components.Where(type.IsInstanceOfType).Concat(Children().Where(o => o.active).SelectMany(o => o.GetComponentsInChildren(type))).ToArray();
		}

		public void SetActiveRecursively (bool state) {
			active = state;
			foreach (GameObject child in Children()) {
				child.SetActiveRecursively(state);
			}
		}

		// Calls the named method on each script, public or not, with the value if it takes one.
		public void SendMessage (string message, object value = null) {
			// A message no script handles is dropped silently, while Unity's SendMessage by
			// default logs an error for it.
			if (active) {
				foreach (Component c in components.ToArray()) {
					Call(c, message, value);
				}
			}
		}

		internal static void Call (Component c, string message, object value) {
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		List<KeyValuePair<IEnumerator, float>> waiting = new List<KeyValuePair<IEnumerator, float>>();

		// Runs the routine to its first yield now; each yield is a WaitForSeconds.
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext()) {
				waiting.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + ((WaitForSeconds) routine.Current).seconds));
			}
		}

		internal void Resume () {
			foreach (KeyValuePair<IEnumerator, float> w in waiting.ToArray()) {
				if (Time.time >= w.Value - 0.001f) {
					waiting.Remove(w);
					StartCoroutine(w.Key);
				}
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);
		public Transform parent;

		public void LookAt (Vector3 worldPosition) {
			Vector3 to = worldPosition - position;
			// Only forward is set, while Unity's LookAt rotates the whole transform.
			forward = to * (1 / to.magnitude);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float) Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp(t, 0, 1);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color black = new Color(0, 0, 0);

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Camera : Component {
	}

	public class Collider : Component {
		public PhysicMaterial sharedMaterial;
	}

	public class PhysicMaterial : Object {
	}

	public class Texture2D : Object {
	}

	public class Rigidbody : Component {
		public Vector3 angularVelocity;

		// Acceleration, the only mode the scripts use: torque per second, whatever the mass.
		public void AddTorque (Vector3 torque, ForceMode mode) {
			angularVelocity = angularVelocity + torque * Time.step;
		}
	}

	public enum ForceMode { Acceleration }

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1);
		public Vector2 mainTextureOffset;
	}

	public class AudioSource : Component {
		public float volume = 1, pitch = 1;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}
	}

	public static class Application {
		public static string loadedLevelName;

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) {
			Engine.next = name;
		}
	}

	public static class Time {
		internal const float step = 0.02f;
		public static float time { get { return Engine.steps * step; } }
		public static float deltaTime { get { return step; } }
	}

	public enum KeyCode { F, G }

	// The keys and axes held are set by the host.
	public static class Input {
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey (KeyCode key) {
			return keys.Contains(key);
		}

		public static float GetAxis (string name) {
			float value;
			axes.TryGetValue(name, out value);
			return value;
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return Math.Max(min, Math.Min(max, value));
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}
}
