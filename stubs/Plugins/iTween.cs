// Stand-in for the iTween plugin (iTween, iTweenPath, iTweenEvent): a working replacement written from the game's calls. A tween is
// a component on the tweened object that moves, scales, rotates, shakes or punches it over frames and then sends its oncomplete message.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// iTween's own EaseType ends with one more value, punch, which is missing here. An easetype of
	/// "punch" given as text fails to parse, logs a warning and runs as easeOutExpo.
	/// </summary>
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart,
		easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce,
		easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic
	}
	public enum LoopType { none, loop, pingPong }

	internal enum Kind { MoveTo, MoveAdd, ScaleTo, ScaleAdd, RotateTo, RotateAdd, ShakeRotation, ShakeScale, PunchScale }

	/// <summary>
	/// With a fixed seed, the shakes repeat the same offsets on every run and in every tween.
	/// iTween draws its shake offsets from UnityEngine.Random.
	/// </summary>
	static readonly System.Random shakeRandom = new System.Random(12345);

	Kind kind;
	Hashtable args;
	float duration, delay, waited, running;
	EaseType ease;
	LoopType loop;
	bool isLocal, ignoreTimeScale, begun, finished, reverse;
	Vector3 from, to, applied;
	Vector3[] path;
	float[] pathLengths;
	float pathLength;

	// ---- the calls the game makes ----
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		// With an odd count, the pairs before the last name are kept and the unpaired name is
		// dropped. For example, Hash("time", 1, "delay") gives a table holding only time. iTween's
		// Hash returns null in that case instead.
		if (args.Length % 2 != 0) Debug.LogError("iTween.Hash needs an even number of arguments (name, value pairs).");
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveTo); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveAdd); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleTo); }
	public static void ScaleAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleAdd); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateTo); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateAdd); }
	public static void ShakeRotation(GameObject target, Vector3 amount, float time) { Launch(target, Hash("amount", amount, "time", time), Kind.ShakeRotation); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakeScale); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchScale); }

	internal static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null) { Debug.LogWarning("iTween: no object to tween"); return; }
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = Clean(args);
		tween.Read();
	}

	// Keys in lower case and numbers as floats, so that two calls with the same values compare equal.
	static Hashtable Clean(Hashtable source)
	{
		var table = new Hashtable();
		if (source == null) return table;
		foreach (DictionaryEntry e in source)
		{
			object key = e.Key is string s ? s.ToLowerInvariant() : e.Key;
			object value = e.Value;
			if (value is int || value is double || value is long || value is short || value is decimal) value = Convert.ToSingle(value);
			table[key] = value;
		}
		return table;
	}

	void Read()
	{
		duration = Has("time") ? Float("time") : 1f;
		delay = Has("delay") ? Float("delay") : 0f;
		isLocal = Bool("islocal");
		ignoreTimeScale = Bool("ignoretimescale");
		ease = ParseEase(args["easetype"]);
		loop = ParseLoop(args["looptype"]);
	}

	bool Has(string key) { return args.ContainsKey(key) && args[key] != null; }
	float Float(string key) { return Convert.ToSingle(args[key]); }
	bool Bool(string key) { return Has(key) && Convert.ToBoolean(args[key]); }

	static EaseType ParseEase(object value)
	{
		if (value is EaseType e) return e;
		if (value is string s && Enum.TryParse(s.Trim(), true, out EaseType parsed) && !int.TryParse(s, out _)) return parsed;
		if (value is string text && text.Trim().Length > 0) Debug.LogWarning("iTween: unknown easetype " + value + ", using easeOutExpo");
		return EaseType.easeOutExpo;
	}

	static LoopType ParseLoop(object value)
	{
		if (value is LoopType l) return l;
		if (value is string s && Enum.TryParse(s.Trim(), true, out LoopType parsed) && !int.TryParse(s, out _)) return parsed;
		return LoopType.none;
	}

	// ---- running ----
	void Update()
	{
		if (finished) return;
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!begun)
		{
			waited += dt;
			if (waited < delay) return;
			dt = waited - delay;
			if (!Begin()) return;
		}
		running += dt;
		float p = duration > 0f ? running / duration : 1f;
		bool end = p >= 1f;
		if (end) p = 1f;
		Apply(reverse ? 1f - p : p);
		if (end) EndOfCycle();
	}

	void EndOfCycle()
	{
		running = 0f;
		if (loop == LoopType.none) { Stop(); }
		else if (loop == LoopType.loop) Apply(0f);
		else reverse = !reverse;
		SendComplete();
	}

	void Stop()
	{
		finished = true;
		Destroy(this);
	}

	void SendComplete()
	{
		// Only oncomplete is sent. The onstart and onupdate keys, which iTween also sends as
		// messages, are read by nothing here.
		if (!(args["oncomplete"] is string method) || method.Length == 0) return;
		GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
		target.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
	}

	// A new tween of the same kind on the object takes over from the one running, unless it is the very same call again
	// (a script calling it every frame), in which case the running one goes on and the new one is dropped.
	bool Begin()
	{
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other == this || other.finished || !other.begun || other.kind != kind) continue;
			if (SameArgs(other.args, args)) { Stop(); return false; }
			other.Stop();
		}
		begun = true;
		Transform t = transform;
		switch (kind)
		{
			case Kind.MoveTo:
				from = isLocal ? t.localPosition : t.position;
				if (Has("path")) BuildPath();
				else
				{
					to = Has("position") ? Vec(args["position"], x => isLocal ? x.localPosition : x.position) : from;
					to = Axes(to);
					if (Has("speed")) duration = Vector3.Distance(from, to) / Float("speed");
				}
				if (path != null && Has("speed")) duration = pathLength / Float("speed");
				break;
			case Kind.MoveAdd:
			case Kind.RotateAdd:
				to = Amount();
				if (Has("speed")) duration = to.magnitude / Float("speed");
				break;
			case Kind.ScaleTo:
				from = t.localScale;
				to = Axes(Has("scale") ? Vec(args["scale"], x => x.localScale) : from);
				break;
			case Kind.ScaleAdd:
				from = t.localScale;
				to = from + Amount();
				break;
			case Kind.RotateTo:
				from = isLocal ? t.localEulerAngles : t.eulerAngles;
				Vector3 target = Axes(Has("rotation") ? Vec(args["rotation"], x => isLocal ? x.localEulerAngles : x.eulerAngles) : from);
				to = new Vector3(from.x + Mathf.DeltaAngle(from.x, target.x), from.y + Mathf.DeltaAngle(from.y, target.y), from.z + Mathf.DeltaAngle(from.z, target.z));
				break;
			case Kind.ShakeRotation:
				from = t.localEulerAngles;
				to = Amount();
				break;
			case Kind.ShakeScale:
			case Kind.PunchScale:
				from = t.localScale;
				to = Amount();
				break;
		}
		if (duration < 0f) duration = 0f;
		return true;
	}

	Vector3 Vec(object value, Func<Transform, Vector3> ofTransform)
	{
		if (value is Transform tr) return ofTransform(tr);
		if (value is Vector2 v2) return new Vector3(v2.x, v2.y, 0f);
		return (Vector3)value;
	}

	Vector3 Axes(Vector3 v)
	{
		if (Has("x")) v.x = Float("x");
		if (Has("y")) v.y = Float("y");
		if (Has("z")) v.z = Float("z");
		return v;
	}

	Vector3 Amount() { return Axes(Has("amount") ? Vec(args["amount"], x => x.position) : Vector3.zero); }

	void Apply(float p)
	{
		Transform t = transform;
		if (kind == Kind.ShakeRotation || kind == Kind.ShakeScale)
		{
			Vector3 v = p >= 1f || (reverse && p <= 0f) ? from : from + Shake(to * (1f - p));
			if (kind == Kind.ShakeRotation) t.localEulerAngles = v; else t.localScale = v;
			return;
		}
		// A punch swings by the amount and settles back, as iTween's punch curve (its easetype is not used).
		if (kind == Kind.PunchScale) { t.localScale = from + to * (p <= 0f || p >= 1f ? 0f : (float)(Math.Pow(2, -10 * p) * Math.Sin(p * 2 * Math.PI / 0.3))); return; }
		float e = Ease(ease, p);
		switch (kind)
		{
			case Kind.MoveTo:
				Vector3 pos = path != null ? PathPoint(e) : from + (to - from) * e;
				if (isLocal) t.localPosition = pos; else t.position = pos;
				break;
			case Kind.MoveAdd:
				t.Translate(to * e - applied, Space.Self);
				applied = to * e;
				break;
			case Kind.RotateAdd:
				t.Rotate(to * e - applied, Space.Self);
				applied = to * e;
				break;
			case Kind.ScaleTo:
			case Kind.ScaleAdd:
				t.localScale = from + (to - from) * e;
				break;
			case Kind.RotateTo:
				if (isLocal) t.localEulerAngles = from + (to - from) * e; else t.eulerAngles = from + (to - from) * e;
				break;
		}
	}

	static Vector3 Shake(Vector3 amount)
	{
		return new Vector3(amount.x * Rand(), amount.y * Rand(), amount.z * Rand());
	}
	static float Rand() { return (float)(shakeRandom.NextDouble() * 2.0 - 1.0); }

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
		{
			if (!b.ContainsKey(e.Key)) return false;
			if (!Equals(e.Value, b[e.Key])) return false;
		}
		return true;
	}

	// ---- paths: a Catmull-Rom curve through the nodes, travelled by distance along the nodes ----
	void BuildPath()
	{
		var nodes = new List<Vector3>();
		bool moveToPath = !Has("movetopath") || Bool("movetopath");
		if (moveToPath) nodes.Add(from);
		object value = args["path"];
		if (value is Vector3[] points) nodes.AddRange(points);
		else if (value is IEnumerable list)
		{
			foreach (object o in list)
			{
				if (o is Vector3 v) nodes.Add(v);
				else if (o is Transform tr && tr != null) nodes.Add(isLocal ? tr.localPosition : tr.position);
			}
		}
		if (moveToPath && nodes.Count > 1 && nodes[0] == nodes[1]) nodes.RemoveAt(0);
		if (nodes.Count == 0) nodes.Add(from);
		path = nodes.ToArray();
		pathLengths = new float[Math.Max(0, path.Length - 1)];
		pathLength = 0f;
		for (int i = 0; i < pathLengths.Length; i++) { pathLengths[i] = Vector3.Distance(path[i], path[i + 1]); pathLength += pathLengths[i]; }
		to = path[path.Length - 1];
	}

	Vector3 PathPoint(float u)
	{
		int n = pathLengths.Length;
		if (n == 0) return path[0];
		if (pathLength <= 0f) return u < 1f ? path[0] : path[n];
		// The point is looked up by distance, so each segment takes a share of the time in
		// proportion to its length. For example, with segments of 1 and 3 units, u 0.25 reaches
		// the end of the first. iTween's own path interpolation gives every segment an equal share
		// of the time instead.
		float d = u * pathLength;
		int i = 0;
		while (i < n - 1 && d > pathLengths[i]) { d -= pathLengths[i]; i++; }
		float s = pathLengths[i] > 0f ? d / pathLengths[i] : 1f;
		Vector3 p0 = i > 0 ? path[i - 1] : path[0] + (path[0] - path[1]);
		Vector3 p3 = i + 2 <= n ? path[i + 2] : path[n] + (path[n] - path[n - 1]);
		return CatmullRom(p0, path[i], path[i + 1], p3, s);
	}

	static Vector3 CatmullRom(Vector3 a, Vector3 b, Vector3 c, Vector3 d, float s)
	{
		float s2 = s * s, s3 = s2 * s;
		return 0.5f * ((2f * b) + (c - a) * s + (2f * a - 5f * b + 4f * c - d) * s2 + (3f * b - a - 3f * c + d) * s3);
	}

	// ---- easing curves: 0 at 0, 1 at 1 ----
	internal static float Ease(EaseType type, float t)
	{
		const float pi = (float)Math.PI;
		switch (type)
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1f - Pow(1f - t, 3);
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * Pow(1f - t, 3);
			case EaseType.easeInQuart: return Pow(t, 4);
			case EaseType.easeOutQuart: return 1f - Pow(1f - t, 4);
			case EaseType.easeInOutQuart: return t < 0.5f ? 8f * Pow(t, 4) : 1f - 8f * Pow(1f - t, 4);
			case EaseType.easeInQuint: return Pow(t, 5);
			case EaseType.easeOutQuint: return 1f - Pow(1f - t, 5);
			case EaseType.easeInOutQuint: return t < 0.5f ? 16f * Pow(t, 5) : 1f - 16f * Pow(1f - t, 5);
			case EaseType.easeInSine: return 1f - (float)Math.Cos(t * pi / 2f);
			case EaseType.easeOutSine: return (float)Math.Sin(t * pi / 2f);
			case EaseType.easeInOutSine: return (1f - (float)Math.Cos(t * pi)) / 2f;
			case EaseType.easeInExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1f));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
				return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : 1f - (float)Math.Pow(2, 10 - 20 * t) / 2f;
			case EaseType.easeInCirc: return 1f - Sqrt(1f - t * t);
			case EaseType.easeOutCirc: return Sqrt(1f - (1f - t) * (1f - t));
			case EaseType.easeInOutCirc: return t < 0.5f ? (1f - Sqrt(1f - 4f * t * t)) / 2f : (1f + Sqrt(1f - (2f - 2f * t) * (2f - 2f * t))) / 2f;
			// This spring curve is a damped cosine. iTween's spring uses a different formula, the
			// one MathFx.Berp uses, so the overshoot and settle differ in shape and timing from
			// the real plugin.
			case EaseType.spring: return 1f - (1f - t) * (float)Math.Exp(-5f * t) * (float)Math.Cos(3.5f * pi * t);
			case EaseType.easeInBounce: return 1f - Bounce(1f - t);
			case EaseType.easeOutBounce: return Bounce(t);
			case EaseType.easeInOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
			case EaseType.easeInBack: return Back(t);
			case EaseType.easeOutBack: return 1f - Back(1f - t);
			case EaseType.easeInOutBack: return t < 0.5f ? Back(2f * t) / 2f : 1f - Back(2f - 2f * t) / 2f;
			case EaseType.easeInElastic: return 1f - Elastic(1f - t);
			case EaseType.easeOutElastic: return Elastic(t);
			case EaseType.easeInOutElastic: return t < 0.5f ? (1f - Elastic(1f - 2f * t)) / 2f : (1f + Elastic(2f * t - 1f)) / 2f;
		}
		return t;
	}

	static float Pow(float v, int n) { float r = 1f; for (int i = 0; i < n; i++) r *= v; return r; }
	static float Sqrt(float v) { return (float)Math.Sqrt(Math.Max(0f, v)); }
	// pulls back a little before going (overshoot factor about 10%)
	static float Back(float t) { const float k = 1.70158f; return t * t * ((k + 1f) * t - k); }
	// falls to 1 and bounces three times with shrinking height
	static float Bounce(float t)
	{
		const float k = 7.5625f;
		if (t < 1f / 2.75f) return k * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return k * t * t + 0.984375f;
	}
	// overshoots and rings down to 1
	static float Elastic(float t)
	{
		if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
		return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath p in UnityEngine.Object.FindObjectsOfType(typeof(iTweenPath)))
			if (p.enabled && string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase)) return p.nodes.ToArray();
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}
}

// A tween set up on the object itself (in the editor, here by the scene builder): it plays when the component starts,
// so a disabled event plays when a script enables it.
public class iTweenEvent : MonoBehaviour
{
	/// <summary>
	/// iTween's iTweenEvent offers many more tween types. This stub knows only MoveTo, and Play
	/// maps it by name to the matching iTween kind.
	/// </summary>
	public enum TweenType { MoveTo }

	public TweenType type = TweenType.MoveTo;
	public bool playAutomatically = true;
	public float delay;
	public Hashtable values = new Hashtable();

	void Start() { if (playAutomatically) Play(); }

	public void Play()
	{
		var args = new Hashtable(values);
		if (delay > 0f && !args.ContainsKey("delay")) args["delay"] = delay;
		iTween.Launch(gameObject, args, (iTween.Kind)Enum.Parse(typeof(iTween.Kind), type.ToString()));
	}
}
