// Stand-in for the iTween animation plug-in, written from the calls that the scripts make: each
// tween is a component on its target that moves, turns or scales it frame by frame over its time
// and ends on its end value (a punch or a shake ends where it began). A new tween of the same kind
// on the same object first ends the old one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Scale, Move, MoveLocal, Rotate, Punch, Shake }

	Kind kind;
	Vector3 from, to;
	float time, elapsed;
	bool easeOutCubic;

	// Keys may be given in any case.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Begin(target, Kind.Scale, target.transform.localScale, scale, time, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		Begin(target, Kind.Scale, scale, Axes(args, scale), Number(args, "time"), Cubic(args));
	}

	// Snaps to the given scale and grows back to the present one.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		target.transform.localScale = Axes(args, scale);
		Begin(target, Kind.Scale, target.transform.localScale, scale, Number(args, "time"), Cubic(args));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 start = local ? target.transform.localPosition : target.transform.position;
		Begin(target, local ? Kind.MoveLocal : Kind.Move, start, Axes(args, start), Number(args, "time"), Cubic(args));
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		Begin(target, Kind.Rotate, target.transform.eulerAngles, rotation, time, false);
	}

	// The angles are followed as given, so a target of 1620 degrees turns the object four and a half times.
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.eulerAngles;
		Begin(target, Kind.Rotate, start, Axes(args, start), Number(args, "time"), Cubic(args));
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Begin(target, Kind.Punch, target.transform.localScale, amount, time, false);
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		Begin(target, Kind.Shake, target.transform.position, amount, time, false);
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		ShakePosition(target, Axes(args, Vector3.zero), Number(args, "time"));
	}

	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 1f; }

	static bool Cubic(Hashtable args) { return "easeOutCubic".Equals(args["easetype"] as string, StringComparison.OrdinalIgnoreCase); }

	static Vector3 Axes(Hashtable args, Vector3 present)
	{
		return new Vector3(args.ContainsKey("x") ? Number(args, "x") : present.x, args.ContainsKey("y") ? Number(args, "y") : present.y, args.ContainsKey("z") ? Number(args, "z") : present.z);
	}

	static void Begin(GameObject target, Kind kind, Vector3 from, Vector3 to, float time, bool easeOutCubic)
	{
		foreach (Component component in target.components.ToArray())
			if (component is iTween old && !old.destroyed && old.kind == kind) old.Finish();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.time = time;
		tween.easeOutCubic = easeOutCubic;
		if (time <= 0f) tween.Finish();
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= time) Finish();
		else Apply(elapsed / time);
	}

	void Finish()
	{
		Apply(1f);
		Destroy(this);
	}

	void Apply(float t)
	{
		float e = easeOutCubic ? 1f - (1f - t) * (1f - t) * (1f - t) : t;
		Vector3 value = from + (to - from) * e;
		switch (kind)
		{
			case Kind.Scale: transform.localScale = value; break;
			case Kind.Move: transform.position = value; break;
			case Kind.MoveLocal: transform.localPosition = value; break;
			case Kind.Rotate: transform.rotation = Quaternion.Euler(value); break;
			case Kind.Punch: transform.localScale = from + to * ((float)Math.Sin(t * Math.PI * 4) * (1f - t)); break;
			case Kind.Shake:
				Vector3 shake = new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z));
				transform.position = from + shake * (1f - t);
				break;
		}
	}
}
