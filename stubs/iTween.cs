// Stand-in for the iTween tweening plug-in: a small working replacement written from the scripts'
// calls. Each call adds an iTween component to the target that moves, rotates, scales or punches
// its transform over "time" seconds (scaled time) after "delay" seconds, ending exactly on the
// target. FadeTo has nothing to fade here (nothing is drawn), so it only prints.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeOutExpo, linear }

	enum Kind { Move, Rotate, Scale, Punch }

	bool configured;
	bool done;
	bool started;
	Kind kind;
	bool isLocal;
	float delay;
	float time = 1f;
	float elapsed;
	EaseType ease = EaseType.easeOutExpo;
	Hashtable args;
	Vector3 from;
	Vector3 to;
	Vector3 end;

	// Builds the argument table from key/value pairs.
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		if (args == null)
			return table;
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Move, false);
	}

	// Puts the object at the given values at once and tweens it back to where it was.
	public static void MoveFrom(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Move, true);
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Rotate, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Scale, false);
	}

	// Wobbles localScale by the "x", "y", "z" amounts and settles where it began.
	public static void PunchScale(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Punch, false);
	}

	public static void FadeTo(GameObject target, Hashtable args) {
		object alpha = args != null ? args["alpha"] : null;
		string text = alpha == null ? "" : Convert.ToSingle(alpha, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		print("fade " + (target != null ? target.name : "null") + " " + text);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, bool isFrom) {
		if (target == null)
			return;
		if (args == null)
			args = new Hashtable();
		// A punch that replaces an unfinished punch settles where the old one began.
		bool hasPunchBase = false;
		Vector3 punchBase = new Vector3(0, 0, 0);
		foreach (iTween old in target.GetComponents<iTween>()) {
			if (old == null || !old.configured || old.done || old.kind != kind)
				continue;
			if (kind == Kind.Punch && old.started && !hasPunchBase) {
				punchBase = old.from;
				hasPunchBase = true;
			}
			old.done = true;
			Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.isLocal = args["islocal"] != null && Convert.ToBoolean(args["islocal"], CultureInfo.InvariantCulture);
		tween.delay = ReadFloat(args, "delay", 0f);
		tween.time = ReadFloat(args, "time", 1f);
		tween.ease = ReadEase(args["easetype"]);
		if (hasPunchBase) {
			tween.from = punchBase;
			tween.to = Axes(args, new Vector3(0, 0, 0));
			tween.end = punchBase;
			tween.started = true;
		}
		if (isFrom) {
			// The object jumps to the given values now and comes back to where it is.
			Vector3 current = tween.Read();
			tween.from = Axes(args, current);
			tween.to = current;
			tween.end = current;
			tween.Write(tween.from);
			tween.started = true;
		}
		tween.configured = true;
	}

	void Update() {
		if (!configured || done)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!started)
			Begin();
		float p = time > 0f ? (elapsed - delay) / time : 1f;
		if (p >= 1f) {
			Finish();
			return;
		}
		if (p < 0f)
			p = 0f;
		if (kind == Kind.Punch) {
			// A decaying sine: two wobbles that die out by the end.
			float s = (float)Math.Sin(p * Math.PI * 4.0) * (1f - p);
			Write(new Vector3(from.x + to.x * s, from.y + to.y * s, from.z + to.z * s));
		} else {
			float e = Ease(p);
			Write(new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e));
		}
	}

	// Reads the start when the delay is over; "to" is where the tween heads, "end" what it writes last.
	void Begin() {
		started = true;
		from = Read();
		if (kind == Kind.Punch) {
			to = Axes(args, new Vector3(0, 0, 0));
			end = from;
			return;
		}
		end = Axes(args, from);
		to = end;
		if (kind == Kind.Rotate)
			to = new Vector3(from.x + Turn(from.x, end.x), from.y + Turn(from.y, end.y), from.z + Turn(from.z, end.z));
	}

	void Finish() {
		done = true;
		Write(end);
		Destroy(this);
	}

	Vector3 Read() {
		if (kind == Kind.Move)
			return isLocal ? transform.localPosition : transform.position;
		if (kind == Kind.Rotate)
			return transform.eulerAngles;
		return transform.localScale;
	}

	void Write(Vector3 v) {
		if (kind == Kind.Move) {
			if (isLocal)
				transform.localPosition = v;
			else
				transform.position = v;
		} else if (kind == Kind.Rotate) {
			transform.eulerAngles = v;
		} else {
			transform.localScale = v;
		}
	}

	float Ease(float p) {
		if (ease == EaseType.linear)
			return p;
		return p >= 1f ? 1f : 1f - (float)Math.Pow(2.0, -10.0 * p);
	}

	// The shortest turn from one angle to another, in degrees.
	static float Turn(float a, float b) {
		float d = (b - a) % 360f;
		if (d > 180f)
			d -= 360f;
		if (d < -180f)
			d += 360f;
		return d;
	}

	// The given "x", "y", "z" values; axes not given keep the fallback's value.
	static Vector3 Axes(Hashtable args, Vector3 fallback) {
		return new Vector3(ReadFloat(args, "x", fallback.x), ReadFloat(args, "y", fallback.y), ReadFloat(args, "z", fallback.z));
	}

	static float ReadFloat(Hashtable args, string key, float fallback) {
		object v = args[key];
		return v == null ? fallback : Convert.ToSingle(v, CultureInfo.InvariantCulture);
	}

	static EaseType ReadEase(object v) {
		if (v is EaseType)
			return (EaseType)v;
		if (v is string && string.Equals((string)v, "linear", StringComparison.OrdinalIgnoreCase))
			return EaseType.linear;
		return EaseType.easeOutExpo;
	}
}
