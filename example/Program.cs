// The host: does the Unity player's part for the game's scenes, from the command line.
//   dotnet run --project example -- STEP...
// Each step is printed as "> STEP", followed by the trace it caused (README.md lists the steps).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program {

	public static void Main (string[] steps) {
		Play (steps);
	}

	// Plays the steps in order in the one world; a second call goes on in the same world.
	public static void Play (params string[] steps) {
		World.game = typeof (GameManager).Assembly;
		World.quit = false;
		for (int i = 0; i < steps.Length && !World.quit; i++) {
			string step = steps[i];
			string[] parts = step.Split (':');
			Console.WriteLine ("> " + step);
			if (step.Contains ('=')) {
				Assign (step);
			} else if (World.GameScript (step) != null) {
				World.Load (step);
				// The values right after a scene are the scene file's: set before its first frame.
				while (i + 1 < steps.Length && steps[i + 1].Contains ('=')) {
					Console.WriteLine ("> " + steps[++i]);
					Assign (steps[i]);
				}
				Run (0);
			} else if (Enum.IsDefined (typeof (KeyCode), step)) {
				World.key = (KeyCode)Enum.Parse (typeof (KeyCode), step);
				Run (0);
			} else if (parts[0] == "drag" && parts.Length == 4) {
				GameObject target = GameObject.Find (parts[1]);
				World.mouse = new Vector3 (float.Parse (parts[2], CultureInfo.InvariantCulture), float.Parse (parts[3], CultureInfo.InvariantCulture), 0f);
				target.SendMessage ("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
				target.SendMessage ("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
				target.SendMessage ("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
				World.Trace (target.name + " at " + target.transform.position);
				Run (0);
			} else if (parts[0] == "enter" && parts.Length == 2) {
				World.script.gameObject.SendMessage ("OnTriggerEnter", GameObject.Find (parts[1]).GetComponent<BoxCollider> ());
				Run (0);
			} else {
				// A button's message; MESSAGE/S holds the button for S seconds.
				string[] held = step.Split ('/');
				World.script.gameObject.SendMessage (held[0]);
				Run (held.Length > 1 ? double.Parse (held[1], CultureInfo.InvariantCulture) : 0);
			}
		}
	}

	// Name=value: that public field of the scene's script, else of GameManager.Instance; an empty value unsets it.
	static void Assign (string step) {
		int at = step.IndexOf ('=');
		string name = step.Substring (0, at), value = step.Substring (at + 1);
		object target = World.script;
		FieldInfo field = target == null ? null : target.GetType ().GetField (name);
		if (field == null) {
			target = GameManager.Instance;
			field = typeof (GameManager).GetField (name);
		}
		field.SetValue (target, value.Length == 0 ? null : field.FieldType == typeof (int) ? (object)int.Parse (value) : value);
	}

	// Exactly that many seconds, or else until idle: at least one frame, at most 60 seconds.
	static void Run (double seconds) {
		int frames = (int)Math.Round (seconds * World.FramesPerSecond);
		if (frames > 0) {
			while (frames-- > 0) World.Frame ();
			return;
		}
		do World.Frame (); while (World.Busy && ++frames < 60 * World.FramesPerSecond);
	}
}
