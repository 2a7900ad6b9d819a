// Stand-in for the Unity engine (not rebuilt): only the members the game's scripts and the start
// call, with a small frame loop (Loop.Step) that the start drives in place of Unity's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal Func<Object> build;   // set on a registered prefab: Instantiate builds a fresh copy
		internal bool destroyed;
		internal virtual bool Dead => destroyed;

		public static Object Instantiate (Object original) {
			// Unity copies the original with its components and children and adds "(Clone)" to the
			// name. Here a registered prefab is rebuilt by its builder, any other GameObject
			// becomes an empty object of the same name, and any other Object is returned itself.
			return original.build != null ? original.build () : original is GameObject ? new GameObject (original.name) : original;
		}
		public static void Destroy (Object obj) {
			if (obj == null) return;
			// Unity destroys at the end of the frame. Here the object and its children die at
			// once.
			if (obj is GameObject g) g.Kill (); else obj.destroyed = true;
		}
		public static void DontDestroyOnLoad (Object obj) {
			if (obj is GameObject g) g.transform.root.gameObject.kept = true;
		}
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool deadA = (object)a == null || a.Dead, deadB = (object)b == null || b.Dead;
			return deadA || deadB ? deadA && deadB : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object x && this == x; }
		public override int GetHashCode () { return base.GetHashCode (); }
	}

	public class GameObject : Object {
		/// <summary>Every live object of the scene, oldest first.</summary>
		public static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			all.Add (this);
		}

		void Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T ();
			Attach (c);
			if (activeInHierarchy) Loop.Wake (c);
			return c;
		}

		public T GetComponent<T> () where T : class {
			return GetComponents<T> ().FirstOrDefault ();
		}
		public T [] GetComponents<T> () where T : class {
			return components.Where (c => !c.destroyed).OfType<T> ().ToArray ();
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			// Unity sends OnDisable when an object goes inactive. This stub sends nothing, and
			// only the change to active wakes components.
			if (!was && activeInHierarchy) Loop.Activate (this);
		}

		public void SendMessage (string methodName) {
			if (!components.Aggregate (false, (found, c) => Loop.Send (c, methodName) | found))
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return all.FirstOrDefault (g => g.tag == tag && !g.Dead && g.activeInHierarchy);
		}

		internal void Kill () {
			if (destroyed) return;
			destroyed = true;
			all.Remove (this);
			// Unity sends OnDestroy only to objects that were once active, and sends OnDisable
			// first. Here every component gets OnDestroy, even one never awakened.
			foreach (var c in components.ToList ()) Loop.Send (c, "OnDestroy");
			foreach (var child in transform.children.ToList ()) child.gameObject.Kill ();
			transform.parent?.children.Remove (transform);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Dead => destroyed || gameObject.destroyed;
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		internal bool awake, started;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) {
			Loop.After (time, this, () => Loop.Send (this, methodName));
		}
		public Coroutine StartCoroutine (string methodName) {
			return StartCoroutine ((IEnumerator)Loop.Method (GetType (), methodName).Invoke (this, null));
		}
		public Coroutine StartCoroutine (IEnumerator routine) {
			Loop.Resume (this, routine);
			// Unity returns a Coroutine handle and stops the routine when its object is
			// deactivated. Here the result is null, and the routine stops only when its owner
			// dies.
			return null;
		}
	}

	public class Coroutine { }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>The frame loop the start drives: Unity's player loop, reduced to what the scripts use.</summary>
	public static class Loop {
		class Timer { public Component owner; public double due; public int frame; public Action run; }
		static List<Timer> timers = new List<Timer> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		internal static MethodInfo Method (Type type, string name) {
			if (!methods.TryGetValue ((type, name), out var m)) {
				for (var t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods [(type, name)] = m;
			}
			return m;
		}

		internal static bool Send (Component c, string message) {
			var m = Method (c.GetType (), message);
			if (m != null) Guard (() => m.Invoke (c, null));
			return m != null;
		}

		// As in Unity, an error in a script is logged and the frame goes on.
		static void Guard (Action run) {
			try {
				run ();
			} catch (Exception e) {
				Debug.Log ((e as TargetInvocationException)?.InnerException ?? e);
			}
		}

		static bool Live (Component c) {
			return !c.Dead && c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled);
		}

		internal static void Wake (Component c) {
			if (!c.awake) { c.awake = true; Send (c, "Awake"); }
			if (Live (c)) Send (c, "OnEnable");
		}

		internal static void Activate (GameObject g) {
			if (g.Dead || !g.activeInHierarchy) return;
			foreach (var c in g.components.ToList ()) if (!g.destroyed) Wake (c);
			foreach (var child in g.transform.children.ToList ()) Activate (child.gameObject);
		}

		/// <summary>Runs an action once game time has moved on by that many seconds, never in the same frame.</summary>
		public static void After (float seconds, Component owner, Action run) {
			timers.Add (new Timer { owner = owner, due = Time.now + seconds - 1e-6, frame = Time.frameCount, run = run });
		}

		internal static void Resume (Component owner, IEnumerator routine) {
			if (owner.Dead || !routine.MoveNext ()) return;
			float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			After (wait, owner, () => Resume (owner, routine));
		}

		/// <summary>One frame: Start, FixedUpdate, Update, due timers and coroutines, LateUpdate.</summary>
		public static void Step () {
			Time.now += Time.deltaTime;
			Time.frameCount++;
			var live = GameObject.all.ToList ().SelectMany (g => g.components).ToList ();
			foreach (var c in live.Where (Live).ToList ()) if (!c.started && Live (c)) { c.started = true; Send (c, "Start"); }
			// Unity runs FixedUpdate on its own fixed step, zero or more times a frame. Here it
			// runs once each frame, just before Update.
			foreach (var message in new [] { "FixedUpdate", "Update" })
				foreach (var c in live) if (c.started && Live (c)) Send (c, message);
			foreach (var t in timers.ToList ())
				if (t.frame < Time.frameCount && t.due <= Time.now && timers.Remove (t) && (t.owner is null || !t.owner.Dead)) Guard (t.run);
			foreach (var c in live) if (c.started && Live (c)) Send (c, "LateUpdate");
			Input.down.Clear ();
		}

		/// <summary>Lets game time run on for that many seconds, a frame at a time.</summary>
		public static void Run (float seconds) {
			for (double end = Time.now + seconds - 1e-6; Time.now < end;) Step ();
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}
		public Transform root => parent == null ? this : parent.root;
		public int childCount => children.Count;
		public Transform GetChild (int index) { return children [index]; }

		Vector3 scale => parent == null ? localScale : Vector3.Scale (parent.scale, localScale);
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale (parent.scale, localPosition); }
			set { localPosition = parent == null ? value : Vector3.Divide (Quaternion.Inverse (parent.rotation) * (value - parent.position), parent.scale); }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public void LookAt (Transform target, Vector3 worldUp) {
			rotation = Quaternion.LookRotation (target.position - position, worldUp);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		internal N.Vector3 n => new N.Vector3 (x, y, z);
		internal static Vector3 From (N.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return From (a.n * b.n); }
		internal static Vector3 Divide (Vector3 a, Vector3 b) { return From (a.n / b.n); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return From (a.n + b.n); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return From (a.n - b.n); }
		public static Vector3 operator * (Vector3 a, float d) { return From (a.n * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public override string ToString () { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public struct Quaternion {
		internal N.Quaternion q;
		const float Rad = MathF.PI / 180f;
		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
		// Unity's order: z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll (y * Rad, x * Rad, z * Rad) };
		}
		public static Quaternion Inverse (Quaternion r) { return new Quaternion { q = N.Quaternion.Inverse (r.q) }; }
		public static Quaternion LookRotation (Vector3 forward, Vector3 up) {
			var f = N.Vector3.Normalize (forward.n);
			var x = N.Vector3.Normalize (N.Vector3.Cross (up.n, f));
			var m = new N.Matrix4x4 (x.X, x.Y, x.Z, 0, 0, 0, 0, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			var y = N.Vector3.Cross (f, x);
			m.M21 = y.X; m.M22 = y.Y; m.M23 = y.Z;
			return new Quaternion { q = N.Quaternion.CreateFromRotationMatrix (m) };
		}
		public Vector3 eulerAngles {
			get {
				var m = N.Matrix4x4.CreateFromQuaternion (q);
				float x = MathF.Asin (Math.Clamp (-m.M32, -1, 1));
				return new Vector3 (Deg (x), Deg (MathF.Atan2 (m.M31, m.M33)), Deg (MathF.Atan2 (m.M12, m.M22)));
			}
		}
		static float Deg (float radians) { return (radians / Rad % 360 + 360) % 360; }
		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion { q = a.q * b.q }; }
		public static Vector3 operator * (Quaternion r, Vector3 v) { return Vector3.From (N.Vector3.Transform (v.n, r.q)); }
	}

	public static class Mathf {
		public static float Clamp01 (float t) { return Math.Clamp (t, 0, 1); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 540) % 360 - 180;
			return a + delta * Clamp01 (t);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color (1, 0, 0);
		public static Color green => new Color (0, 1, 0);
		public static Color gray => new Color (.5f, .5f, .5f);
		public static Color white => new Color (1, 1, 1);
	}

	public static class Time {
		internal static double now;
		public static float time => (float)now;
		/// <summary>
		/// Every frame is a fixed 0.02 seconds, where Unity measures each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static int frameCount { get; internal set; }
	}

	public static class Random {
		public static System.Random source = new System.Random ();
		public static int Range (int min, int max) { return source.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)source.NextDouble () * (max - min); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		/// <summary>The start's key press: the key is down for the next frame.</summary>
		public static void Press (KeyCode key) { down.Add (key); }
	}

	public static class Application {
		public static bool quitting;
		public static void Quit () { quitting = true; Debug.Log ("Application.Quit"); }
		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL " + url); }
	}

	/// <summary>Saved preferences, kept in the file PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs {
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, string> values;
		static Dictionary<string, string> Values => values ??= System.IO.File.Exists (File)
			? System.IO.File.ReadAllLines (File).Select (l => l.Split ('\t', 2)).ToDictionary (p => p [0], p => p [1])
			: new Dictionary<string, string> ();

		static void Set (string key, string value) { Values [key] = value; Save (); }
		/// <summary>
		/// Unity keeps preferences in platform storage and writes them on Save or quit. Here every
		/// Set rewrites this file.
		/// </summary>
		public static void Save () { System.IO.File.WriteAllLines (File, Values.Select (p => p.Key + "\t" + p.Value)); }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteAll () { Values.Clear (); Save (); }
		public static void SetInt (string key, int value) { Set (key, value.ToString ()); }
		public static int GetInt (string key, int defaultValue = 0) { return HasKey (key) ? int.Parse (Values [key]) : defaultValue; }
		public static void SetString (string key, string value) { Set (key, value.Replace ('\n', ' ')); }
		public static string GetString (string key, string defaultValue = "") { return HasKey (key) ? Values [key] : defaultValue; }
	}

	/// <summary>Assets under Resources: what the start registered, else a blank placeholder (missing art).</summary>
	public static class Resources {
		static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static void Register (string path, Object asset) { asset.name ??= path; assets [path] = asset; }
		public static void Register (string path, Func<GameObject> prefab) {
			var template = new GameObject (path) { build = prefab };
			GameObject.all.Remove (template);
			assets [path] = template;
		}

		public static Object Load (string path) { return Load<Object> (path); }
		public static T Load<T> (string path) where T : Object {
			// An unregistered path gives a blank placeholder here, where Unity returns null.
			if (assets.TryGetValue (path, out var asset)) return asset as T;
			if (typeof (T) == typeof (Object) || typeof (T) == typeof (GameObject)) {
				var blank = new GameObject (path);
				GameObject.all.Remove (blank);
				return blank as T;
			}
			var placeholder = (T)Activator.CreateInstance (typeof (T));
			placeholder.name = path;
			return placeholder;
		}
	}

	public class Sprite : Object { }
	public class Font : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play () { Debug.Log ("AudioSource plays " + clip?.name); }
		public void Stop () { Debug.Log ("AudioSource stops " + clip?.name); }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60, nearClipPlane = 0.3f;
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
		public string state;
		public Dictionary<string, float> floats = new Dictionary<string, float> ();
		public void Play (string stateName) { state = stateName; }
		public void SetFloat (string name, float value) { floats [name] = value; }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>The scenes the start registered, by name.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

		public static void LoadScene (string sceneName) {
			foreach (var g in GameObject.all.Where (g => g.transform.parent == null && !g.kept).ToList ()) g.Kill ();
			// Unity loads the scene later in the frame and logs an error for an unknown name. Here
			// the old roots die and the builder runs at once, and an unknown name throws
			// KeyNotFoundException.
			scenes [sceneName] ();
		}
	}
}

namespace UnityEngine.EventSystems {
	public class BaseEventData { }
}

namespace UnityEngine.UI {
	public class Graphic : Behaviour { public Color color = Color.white; }
	public class Text : Graphic {
		public string text = "";
		public int fontSize;
		public Font font;
	}
	public class Image : Graphic { public Sprite sprite; }
	public class Slider : Behaviour { public float value; }
	public class Toggle : Behaviour { public bool isOn; }
	public class Button : Behaviour { public Animator animator => GetComponent<Animator> (); }
}
