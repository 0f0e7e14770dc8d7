// Stand-in for iTween (a tweening plug-in): not the plug-in's code. Each call adds a tween to the
// object that, after its delay, changes it over its time in game time. Easing is linear, and the
// onstart, onupdate and oncomplete keys are left out, as they name methods that no script has.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	enum Kind { MoveTo, MoveFrom, MoveBy, ScaleTo, Shake }

	Kind kind;
	Hashtable args;
	float delay, time, elapsed;
	bool begun, local;
	LoopType loop;
	Vector3 from, to;
	Vector3[] points;

	/// <summary>The Hashtable of the key and value pairs; keys are read without regard to case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, Kind.MoveTo); }
	public static void MoveFrom(GameObject target, Hashtable args) { Add(target, args, Kind.MoveFrom); }
	public static void MoveBy(GameObject target, Hashtable args) { Add(target, args, Kind.MoveBy); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, args, Kind.ScaleTo); }
	public static void ShakePosition(GameObject target, Hashtable args) { Add(target, args, Kind.Shake); }

	static void Add(GameObject target, Hashtable args, Kind kind)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0f);
		// The speed key is not read, so a tween always runs over its time; iTween can take speed
		// instead of time.
		tween.time = Number(args, "time", 1f);
		tween.local = args["islocal"] is bool b && b;
		object l = args["looptype"];
		tween.loop = l == null ? LoopType.none : l is LoopType t ? t : (LoopType)Enum.Parse(typeof(LoopType), l.ToString(), true);
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args[key] == null ? otherwise : Convert.ToSingle(args[key]);
	}

	Vector3 Position
	{
		get { return local ? transform.localPosition : transform.position; }
		set { if (local) transform.localPosition = value; else transform.position = value; }
	}

	Vector3 With(Vector3 keep)
	{
		return new Vector3(Number(args, "x", keep.x), Number(args, "y", keep.y), Number(args, "z", keep.z));
	}

	void Begin()
	{
		begun = true;
		Vector3 now = Position;
		switch (kind)
		{
			case Kind.MoveTo:
				// Only a Transform[] path is followed; a Vector3[] path, which iTween also takes,
				// is ignored here.
				var path = args["path"] as Transform[];
				if (path != null) points = new[] { now }.Concat(path.Select(p => p.position)).ToArray();
				// A position key is not read here; the target comes from the x, y and z keys
				// alone.
				from = now; to = With(now); break;
			case Kind.MoveFrom: to = now; from = With(now); Position = from; break;
			case Kind.MoveBy: from = now; to = now + With(Vector3.zero); break;
			case Kind.ScaleTo: from = transform.localScale; to = args["scale"] is Vector3 s ? s : With(from); break;
			case Kind.Shake: from = to = now; break;
		}
	}

	void Update()
	{
		if (!begun)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float t = time <= 0f ? 1f : Mathf.Clamp(elapsed / time, 0f, 1f);
		Apply(t);
		if (t < 1f) return;
		if (loop == LoopType.none) { Destroy(this); return; }
		elapsed = 0f;
		if (loop == LoopType.pingPong) { var swap = from; from = to; to = swap; }
	}

	void Apply(float t)
	{
		if (kind == Kind.ScaleTo) { transform.localScale = from + (to - from) * t; return; }
		if (kind == Kind.Shake)
		{
			Vector3 amount = With(Vector3.zero);
			Position = t < 1f ? from + new Vector3(amount.x * Random.Range(-1f, 1f), amount.y * Random.Range(-1f, 1f), amount.z * Random.Range(-1f, 1f)) : from;
			return;
		}
		if (points != null)
		{
			float along = t * (points.Length - 1);
			int i = Math.Min((int)along, points.Length - 2);
			Position = points[i] + (points[i + 1] - points[i]) * (along - i);
			return;
		}
		Position = from + (to - from) * t;
	}
}
