// Stand-in for iTween, the tweening plug-in: each tween is an iTween component on its target that the engine
// stand-in advances every frame, moving, turning, scaling or shaking it over a time (or at a speed), eased,
// looping or going back and forth, and sending its oncomplete message when it ends.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBounce, easeInOutBounce }

	public enum LoopType { loop, pingPong }

	string kind;
	Vector3 from, to;
	bool local;
	float duration;
	double elapsed;
	EaseType ease;
	object looptype;
	string oncomplete;
	GameObject oncompletetarget;

	// A tween that ends by itself, as against a looping one.
	internal bool Ends { get { return looptype == null; } }

	// Keys are matched whatever their case ("Position" and "position" alike).
	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Vector3 start = Local (args) ? target.transform.localPosition : target.transform.position;
		Launch (target, args, "move", start, args.Contains ("position") ? (Vector3)args["position"] : Axes (start, args, false));
	}

	public static void RotateTo (GameObject target, Hashtable args) {
		Vector3 start = target.transform.localEulerAngles;
		Launch (target, args, "turn", start, Axes (start, args, false));
	}

	public static void RotateBy (GameObject target, Hashtable args) {
		Vector3 start = target.transform.localEulerAngles;
		Launch (target, args, "turn", start, Axes (start, args, true));
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Vector3 start = target.transform.localScale;
		Launch (target, args, "scale", start, Axes (start, args, false));
	}

	// Shakes the angles by up to the amounts, dying away, back to where they started.
	public static void ShakeRotation (GameObject target, Hashtable args) {
		Launch (target, args, "shake", target.transform.localEulerAngles, Axes (new Vector3 (), args, false));
	}

	// Every tween of the object ends where it is.
	public static void Stop (GameObject target) {
		if (End (target, null)) World.Trace (target.name + " stops");
	}

	// Ends the object's tweens of that kind, or of every kind; false when it had none.
	static bool End (GameObject target, string kind) {
		bool any = false;
		foreach (Component c in target.components.ToArray ())
			if (c is iTween && (kind == null || ((iTween)c).kind == kind)) {
				c.Remove ();
				any = true;
			}
		return any;
	}

	static bool Local (Hashtable args) { return args["islocal"] is bool && (bool)args["islocal"]; }

	// The start with the axes that the arguments name set to them, or moved by them.
	static Vector3 Axes (Vector3 start, Hashtable args, bool by) {
		string[] axes = { "x", "y", "z" };
		for (int i = 0; i < axes.Length; i++)
			if (args.Contains (axes[i])) start[i] = (by ? start[i] : 0f) + Convert.ToSingle (args[axes[i]]);
		return start;
	}

	// A new tween of the same kind on an object replaces the running one.
	static void Launch (GameObject target, Hashtable args, string kind, Vector3 from, Vector3 to) {
		End (target, kind);
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.local = Local (args);
		object ease = args["easetype"];
		tween.ease = ease is string ? (EaseType)Enum.Parse (typeof (EaseType), (string)ease) : ease is EaseType ? (EaseType)ease : EaseType.linear;
		Vector3 way = Vector3.Plus (to, from, -1f);
		float distance = kind == "shake" ? 0f : (float)Math.Sqrt (way.x * way.x + way.y * way.y + way.z * way.z);
		tween.duration = args.Contains ("speed") ? distance / Convert.ToSingle (args["speed"]) : args.Contains ("time") ? Convert.ToSingle (args["time"]) : 1f;
		tween.looptype = args["looptype"];
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
		if (tween.looptype != null) World.Trace (target.name + " starts to " + kind + " in a " + tween.looptype);
	}

	void Update () {
		elapsed += 1.0 / World.FramesPerSecond;
		if (elapsed < duration - 1e-6) {
			Apply ((float)(elapsed / duration));
			return;
		}
		if (looptype == null) {
			Apply (1f);
			Remove ();
			World.Trace (name + " " + kind + (kind.EndsWith ("e") ? "d" : "ed") + " to " + Value ());
			if (oncomplete != null) oncompletetarget.SendMessage (oncomplete, null, SendMessageOptions.DontRequireReceiver);
			return;
		}
		elapsed -= duration;
		if ((LoopType)looptype == LoopType.pingPong) {
			Vector3 back = from;
			from = to;
			to = back;
		}
		Apply ((float)(elapsed / duration));
	}

	void Apply (float t) {
		Transform body = transform;
		if (kind == "shake") {
			body.localEulerAngles = Vector3.Plus (from, to, (1f - t) * (float)Math.Sin (t * 8.0 * Math.PI));
			return;
		}
		Vector3 value = t >= 1f ? to : Vector3.Plus (from, Vector3.Plus (to, from, -1f), Ease (t));
		if (kind == "turn") body.localEulerAngles = value;
		else if (kind == "scale") body.localScale = value;
		else if (local) body.localPosition = value;
		else body.position = value;
	}

	Vector3 Value () {
		Transform body = transform;
		return kind == "move" ? (local ? body.localPosition : body.position) : kind == "scale" ? body.localScale : body.localEulerAngles;
	}

	float Ease (float t) {
		if (ease == EaseType.easeOutBounce) return Bounce (t);
		if (ease == EaseType.easeInOutBounce) return t < 0.5f ? (1f - Bounce (1f - 2f * t)) / 2f : (1f + Bounce (2f * t - 1f)) / 2f;
		return t;
	}

	static float Bounce (float t) {
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}
}
