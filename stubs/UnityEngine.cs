// Stand-in for the Unity engine (UnityEngine): the objects, components, values and services that the game's
// scripts call, and only those. Each does its real work in the one static World (World.cs) and writes a trace
// line for every change a player would see or hear. Not Unity: nothing is drawn, heard or simulated by physics.
// Differences kept on purpose: Collider and SpriteRenderer are Behaviours here (only their `enabled` is used), and
// a child's position follows its parent's position only (parents are never turned or scaled by the game).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A component or an object (with its children) leaves at once.
		public static void Destroy (Object obj) {
			// Unity removes a destroyed object at the end of the frame; here it goes at once.
			if (!obj) return;
			World.Trace (obj is GameObject ? obj.name + " destroyed" : obj.name + " " + obj.GetType ().Name + " removed");
			obj.Remove ();
		}

		internal virtual void Remove () { destroyed = true; }

		public static implicit operator bool (Object obj) { return obj != null && !obj.destroyed; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		readonly Transform body;
		bool active;

		internal GameObject (string name, bool active = true) {
			this.name = name;
			this.active = active;
			body = new Transform { gameObject = this };
			components.Add (body);
			World.objects.Add (this);
		}

		public Transform transform { get { return body; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && (body.parent == null || body.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (active != value) World.Trace (name + (value ? " shown" : " hidden"));
			active = value;
		}

		// The active object of that name; the scene's art is not here, so a name it lacks altogether gets a blank
		// active object. An inactive object is not found, as in Unity.
		public static GameObject Find (string name) {
			bool hidden = false;
			foreach (GameObject go in World.objects) {
				if (go.name != name) continue;
				if (go.activeInHierarchy) return go;
				hidden = true;
			}
			return hidden ? null : new GameObject (name);
		}

		// A missing engine or plug-in component is made up blank and off, as the scene would have it until a
		// script switches it on; a game script is never made up.
		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T) return (T)c;
			if (typeof (T).Assembly != typeof (Object).Assembly || typeof (T).IsAbstract) return null;
			T made = AddComponent<T> ();
			Behaviour behaviour = made as Behaviour;
			if (behaviour != null) behaviour.on = false;
			return made;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		internal Component AddComponent (Type type, bool awake = true) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			MonoBehaviour script = c as MonoBehaviour;
			if (awake && script != null) World.Call (script, "Awake");
			return c;
		}

		// Calls the method, public or private, on every script of the object; one that returns IEnumerator runs
		// as a coroutine.
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				MonoBehaviour script = c as MonoBehaviour;
				if (script && World.Call (script, methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		internal override void Remove () {
			if (destroyed) return;
			base.Remove ();
			foreach (Transform child in body.children.ToArray ()) child.gameObject.Remove ();
			if (body.parent != null) body.parent.children.Remove (body);
			foreach (Component c in components) c.destroyed = true;
			World.objects.Remove (this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		internal override void Remove () {
			base.Remove ();
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component {
		internal bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on != value) World.Trace (name + " " + GetType ().Name + (value ? " on" : " off"));
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			World.Run (this, routine);
			return new Coroutine ();
		}

		public Coroutine StartCoroutine (string methodName) {
			World.Call (this, methodName);
			return new Coroutine ();
		}
	}

	public sealed class Coroutine {
		internal Coroutine () { }
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		internal Vector3 localPosition;
		internal Vector3 localEulerAngles;
		internal Vector3 localScale = new Vector3 (1f, 1f, 1f);
		Transform above;

		public Vector3 position {
			get { return above == null ? localPosition : Vector3.Plus (above.position, localPosition, 1f); }
			set { localPosition = above == null ? value : Vector3.Plus (value, above.position, -1f); }
		}

		// A new parent keeps the object where it is in the world.
		public Transform parent {
			get { return above; }
			set {
				Vector3 world = position;
				if (above != null) above.children.Remove (this);
				above = value;
				if (value != null) value.children.Add (this);
				position = world;
			}
		}

		public Transform Find (string n) {
			foreach (Transform child in children)
				if (child.name == n) return child;
			// A missing child gives a new hidden blank child here, where Unity returns null. Unity
			// also reads a path with '/', but this stub matches a direct child's name only.
			return Blank (n);
		}

		public Transform GetChild (int index) {
			while (children.Count <= index) Blank (name + " child " + children.Count);
			return children[index];
		}

		// A child the scene's art would have held: blank and hidden, at its parent's place.
		Transform Blank (string n) {
			Transform child = new GameObject (n, false).transform;
			child.above = this;
			children.Add (child);
			return child;
		}
	}

	public class AudioSource : Behaviour {
		internal bool playing;
		internal AudioClip lastShot;

		public void Play () {
			playing = true;
			World.Trace (name + " AudioSource plays");
		}

		public void Stop () {
			if (playing) World.Trace (name + " AudioSource stops");
			playing = false;
		}

		public void PlayOneShot (AudioClip clip) {
			lastShot = clip;
			World.Trace (name + " plays " + clip.name);
		}
	}

	public class AudioClip : Object { }

	public class ParticleSystem : Component {
		internal bool playing;

		public void Play () {
			playing = true;
			World.Trace (name + " particles play");
		}

		public void Stop () {
			if (playing) World.Trace (name + " particles stop");
			playing = false;
		}
	}

	public class Animator : Behaviour {
		internal string state;

		public void Rebind () { state = null; }

		public void Play (string stateName) {
			state = stateName;
			World.Trace (name + " plays " + stateName);
		}
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Behaviour {
		Sprite shown;
		int order;

		// Fades set it every frame: not traced.
		public Color color = Color.white;

		public Sprite sprite {
			get { return shown; }
			set {
				if (shown != value) World.Trace (name + " shows " + (value ? value.name : "nothing"));
				shown = value;
			}
		}

		public int sortingOrder {
			get { return order; }
			set {
				if (order != value) World.Trace (name + " sortingOrder " + value);
				order = value;
			}
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	// Orthographic, half-height 5, at the origin, over a 1500 x 1000 screen: pixel (750, 500) is world (0, 0).
	public class Camera : Behaviour {
		public static Camera main { get; } = new Camera ();

		/// <summary>
		/// Only stored here; nothing reads it. In Unity it changes the view's width.
		/// </summary>
		public float aspect = 1.5f;

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return new Vector3 ((position.x - 750f) / 100f, (position.y - 500f) / 100f, position.z);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal float this[int axis] {
			// An index other than 0 or 1 gives z here, where Unity throws for any index above 2.
			get { return axis == 0 ? x : axis == 1 ? y : z; }
			set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
		}

		// a + b * k
		internal static Vector3 Plus (Vector3 a, Vector3 b, float k) {
			return new Vector3 (a.x + b.x * k, a.y + b.y * k, a.z + b.z * k);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.####}, {1:0.####}, {2:0.####})", x, y, z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1f, 1f, 1f, 1f); } }

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public enum KeyCode { Escape }

	// A key the host presses is down for one frame.
	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return World.key == key; }

		/// <summary>
		/// Same as GetKeyDown here: true for one frame. In Unity it stays true while the key is
		/// held.
		/// </summary>
		public static bool GetKey (KeyCode key) { return World.key == key; }

		public static Vector3 mousePosition { get { return World.mouse; } }
	}

	// In memory for the run: the host plays several scenes in one run, so the choices carry on.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
			World.Trace ("PlayerPrefs " + key + " = " + value);
		}
	}

	public static class Debug {
		public static void Log (object message) { World.Trace (message.ToString ()); }

		public static void LogWarning (object message) { World.Trace (message.ToString ()); }

		public static void LogError (object message) { World.Trace (message.ToString ()); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application {
		internal static readonly List<string> opened = new List<string> ();

		// The host plays the Android build; only a test may play the iPhone one.
		public static RuntimePlatform platform { get; internal set; }

		// The host stops after the current step; the process goes on.
		public static void Quit () {
			World.quit = true;
			World.Trace ("application quits");
		}

		// No browser here: the address is recorded.
		public static void OpenURL (string url) {
			opened.Add (url);
			World.Trace ("opens " + url);
		}

		public static void LoadLevel (string name) { SceneManagement.SceneManager.LoadScene (name); }
	}

	public static class Random {
		static readonly System.Random generator = new System.Random ();

		public static int Range (int min, int max) { return generator.Next (min, max); }
	}
}
