// Stand-in for the Unity player that runs the game: one static world holding the loaded scene's objects, a clock
// of 60 frames a simulated second, the frame loop (Awake, Start, Update, coroutines, loads at the end of a frame),
// the player's key and pointer, and the trace. The host (example/Program.cs) drives it. Not Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class World {
		public const int FramesPerSecond = 60;

		// The game's scripts, handed in by the host as the player loads them.
		public static Assembly game;

		// The loaded scene's script, and every scene loaded so far: a name, or a build index.
		public static MonoBehaviour script;
		public static readonly List<string> loaded = new List<string> ();

		public static bool quit;
		public static KeyCode? key;
		public static Vector3 mouse;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static object pending;
		static readonly List<Routine> routines = new List<Routine> ();
		static long frame;

		public static double time { get { return frame / (double)FramesPerSecond; } }

		public static void Trace (string line) {
			Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "[{0:0.00}] {1}", time, line));
		}

		public static Type GameScript (string name) {
			Type type = game == null ? null : game.GetType (name);
			return type != null && type.IsSubclassOf (typeof (MonoBehaviour)) ? type : null;
		}

		// Every object and coroutine of the old scene goes. A scene named after a game script holds one object of
		// that name with that script, its unset public fields filled as the scene file would fill them; any other
		// scene is empty here.
		public static void Load (object scene) {
			foreach (GameObject go in objects.ToArray ()) go.Remove ();
			routines.Clear ();
			pending = null;
			script = null;
			loaded.Add (scene.ToString ());
			Trace ("scene " + scene + " loaded");
			Type type = scene is string ? GameScript ((string)scene) : null;
			if (type == null) return;
			script = (MonoBehaviour)new GameObject (type.Name).AddComponent (type, false);
			foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Instance))
				if (field.GetValue (script) == null) field.SetValue (script, Placeholder (field.Name, field.FieldType));
			Call (script, "Awake");
		}

		// The scene's art is not here: blank stand-ins, hidden so that what a script shows is a change.
		static object Placeholder (string name, Type type) {
			if (type == typeof (GameObject)) return new GameObject (name, false);
			if (type == typeof (GameObject[])) {
				GameObject[] set = new GameObject[3];
				for (int i = 0; i < set.Length; i++) set[i] = new GameObject (name + "[" + i + "]", false);
				return set;
			}
			if (type.IsSubclassOf (typeof (Component))) return new GameObject (name, false).AddComponent (type);
			if (!type.IsSubclassOf (typeof (Object))) return null;
			Object blank = (Object)Activator.CreateInstance (type);
			blank.name = name;
			return blank;
		}

		public static void Frame () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour) scripts.Add ((MonoBehaviour)c);
			foreach (MonoBehaviour s in scripts)
				if (Live (s) && !s.started) {
					s.started = true;
					Call (s, "Start");
				}
			foreach (MonoBehaviour s in scripts)
				if (Live (s) && s.started) Call (s, "Update");
			foreach (Routine r in routines.ToArray ())
				if (time >= r.wake - 0.0001) Resume (r);
			key = null;
			frame++;
			if (pending != null) Load (pending);
		}

		// Work that is still under way: a coroutine, a tween that ends, a load, a script not started yet.
		public static bool Busy {
			get {
				if (routines.Count > 0 || pending != null) return true;
				foreach (GameObject go in objects)
					if (go.activeInHierarchy)
						foreach (Component c in go.components) {
							iTween tween = c as iTween;
							MonoBehaviour s = c as MonoBehaviour;
							if (tween != null ? tween.Ends : s != null && s.enabled && !s.started) return true;
						}
				return false;
			}
		}

		static bool Live (MonoBehaviour s) { return s && s.enabled && s.gameObject.activeInHierarchy; }

		// Calls a script's method by name, public or private, with the value if it takes one; a returned
		// IEnumerator runs as a coroutine. False when the script has no such method.
		internal static bool Call (MonoBehaviour target, string method, object value = null) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) return false;
			object result = null;
			try {
				result = m.Invoke (target, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null) Run (target, routine);
			return true;
		}

		sealed class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal double wake;
		}

		// The first step runs at once, as in Unity; then it waits for its WaitForSeconds, or else the next frame.
		internal static void Run (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Resume (r);
		}

		static void Resume (Routine r) {
			if (!r.owner || !r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = time + (wait != null ? wait.seconds : 1.0 / FramesPerSecond);
		}
	}
}
