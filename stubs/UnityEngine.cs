// Stand-in for the Unity engine, not the real one: only the members the game's scripts call, and
// Host, a small frame-and-scene loop that does the engine's part. It prints one line for each
// thing a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value) {
			if (active != value && !Host.building) {
				Host.Log ((value ? "on " : "off ") + name);
			}
			active = value;
		}

		public bool CompareTag (string value) { return tag == value; }

		public T AddComponent<T> () where T : Component, new() {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>
		/// Calls the method of that name, private ones too, on each script of this object, with the
		/// argument converted to its parameter's type.
		/// </summary>
		public void SendMessage (string method, object argument = null) {
			var received = false;
			foreach (var c in components.ToList ()) {
				received |= Host.Call (c, method, argument);
			}
			if (!received) Host.Log ("SendMessage " + method + " has no receiver on " + name);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public bool CompareTag (string value) { return gameObject.CompareTag (value); }

		/// <summary>
		/// This object's own components first, then its children's, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T> () {
			return gameObject.components.OfType<T> ()
				.Concat (transform.children.SelectMany (t => t.GetComponentsInChildren<T> ())).ToArray ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (string methodName) {
			var routine = new Host.Routine { steps = (IEnumerator)GetType ()
				.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Invoke (this, null) };
			Host.routines.Add (routine);
			Host.Step (routine);
		}

		public static void print (object message) { Host.Log (message.ToString ()); }
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class Material {
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2 (1, 1);
	}

	public class AudioSource : Component {
		public void Play () { Host.Log ("sound " + gameObject.name); }
	}

	public static class AudioListener {
		static float currentVolume = 1;
		static bool paused;

		public static float volume {
			get { return currentVolume; }
			set { currentVolume = value; Host.Log ("volume " + value); }
		}

		public static bool pause {
			get { return paused; }
			set { paused = value; Host.Log ("pause " + value); }
		}

		internal static void Reset () { currentVolume = 1; paused = false; }
	}

	public static class Time {
		public static float time;
		/// <summary>A power of two, so that time adds up exactly.</summary>
		public static float deltaTime = 1f / 32;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
			Host.Log ("saved " + key + " = " + value);
		}
	}

	public static class Application {
		public static void LoadLevel (string name) { SceneManagement.SceneManager.LoadScene (name); }
		public static void OpenURL (string url) { Host.Log ("open " + url); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
	}

	/// <summary>There is no renderer: gizmos draw nothing.</summary>
	public static class Gizmos {
		public static Color color;
		public static void DrawLine (Vector3 from, Vector3 to) { }
		public static void DrawWireSphere (Vector3 center, float radius) { }
	}

	public static class Mathf {
		public static float PingPong (float t, float length) {
			var repeated = t - (float)Math.Floor (t / (length * 2)) * length * 2;
			return length - Math.Abs (repeated - length);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Num.Vector3 vector { get { return new Num.Vector3 (x, y, z); } }
		static Vector3 From (Num.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return From (a.vector - b.vector); }
		public static float Distance (Vector3 a, Vector3 b) { return Num.Vector3.Distance (a.vector, b.vector); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			var way = target.vector - current.vector;
			var length = way.Length ();
			return length <= maxDistanceDelta ? target : From (current.vector + way / length * maxDistanceDelta);
		}

		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		Num.Quaternion value;
		const float Radians = (float)Math.PI / 180;

		public static Quaternion identity { get { return new Quaternion { value = Num.Quaternion.Identity }; } }

		/// <summary>Degrees about z, then x, then y, as the engine turns them.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { value = Num.Quaternion.CreateFromYawPitchRoll (y * Radians, x * Radians, z * Radians) };
		}

		/// <summary>Turns the forward axis (z) to the direction, with y up; a zero direction turns nothing.</summary>
		public static Quaternion LookRotation (Vector3 forward) {
			var f = forward.vector;
			if (f == Num.Vector3.Zero) return identity;
			f = Num.Vector3.Normalize (f);
			return new Quaternion { value = Num.Quaternion.CreateFromYawPitchRoll ((float)Math.Atan2 (f.X, f.Z), -(float)Math.Asin (f.Y), 0) };
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion { value = Num.Quaternion.Slerp (a.value, b.value, Math.Clamp (t, 0, 1)) };
		}

		public override string ToString () {
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", value.X, value.Y, value.Z, value.W);
		}
	}

	/// <summary>
	/// The engine's part: scenes built by registered builders, a frame loop that sends each script
	/// its messages, and coroutines resumed when their wait has passed.
	/// </summary>
	public static class Host {
		internal class Routine {
			public IEnumerator steps;
			public float wake;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static bool building;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static string pending;

		public static void Register (string scene, Action build) { scenes [scene] = build; }

		/// <summary>Asks for a scene; it is loaded at the end of the frame.</summary>
		internal static void Request (string scene) { pending = scene; }

		/// <summary>Drops the old scene's objects and coroutines and builds the new one.</summary>
		public static void Load (string scene) {
			objects.Clear ();
			routines.Clear ();
			pending = null;
			Log ("scene " + scene);
			building = true;
			scenes [scene] ();
			building = false;
		}

		public static GameObject Find (string name) { return objects.FirstOrDefault (o => o.name == name); }

		/// <summary>Forgets saved values, time and sound, as a new run starts.</summary>
		public static void Reset () {
			PlayerPrefs.values.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.Reset ();
		}

		public static void Run (float seconds) {
			for (var n = Math.Ceiling (seconds / Time.deltaTime); n > 0; n--) {
				Frame ();
			}
		}

		static void Frame () {
			var live = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			var fresh = live.Where (b => !b.started).ToList ();
			Action<MonoBehaviour, string> send = (b, message) => { if (b.gameObject.activeSelf) Call (b, message, null); };
			fresh.ForEach (b => b.started = true);
			fresh.ForEach (b => send (b, "Awake"));
			fresh.ForEach (b => send (b, "Start"));
			live.ForEach (b => send (b, "OnDrawGizmos"));
			live.ForEach (b => send (b, "Update"));
			Time.time += Time.deltaTime * Time.timeScale;
			foreach (var routine in routines.Where (r => r.wake <= Time.time).ToList ()) {
				Step (routine);
			}
			if (pending != null) Load (pending);
		}

		/// <summary>Runs a coroutine to its next yield; an error ends it, as in the engine.</summary>
		internal static void Step (Routine routine) {
			var more = false;
			Safely (() => more = routine.steps.MoveNext ());
			if (!more) {
				routines.Remove (routine);
				return;
			}
			var wait = routine.steps.Current as WaitForSeconds;
			routine.wake = Time.time + (wait == null ? 0 : wait.seconds);
		}

		/// <summary>Calls a script's method of that name, if it has one; false when it has none.</summary>
		internal static bool Call (object target, string method, object argument) {
			var m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			var parameters = m.GetParameters ();
			Safely (() => m.Invoke (target, parameters.Length == 0 ? null
				: new[] { Convert.ChangeType (argument, parameters [0].ParameterType) }));
			return true;
		}

		/// <summary>A script's error is printed and the game goes on, as in the engine.</summary>
		static void Safely (Action action) {
			try {
				action ();
			} catch (Exception e) {
				Log ("error: " + (e.InnerException ?? e).Message);
			}
		}

		internal static void Log (string line) { Console.WriteLine (line); }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string name) { Host.Request (name); }
	}
}

namespace UnityEngine.UI {
	public class Button : Component {
		public bool interactable = true;
	}

	public class Image : Component {
		public Color color = Color.white;
	}

	public class Slider : Component {
		public float value;
	}
}
