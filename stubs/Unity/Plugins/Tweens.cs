// Stand-in for the LeanTween and iTween plug-ins: tweens of local position, rotation and scale, and a position shake, advanced once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only six ease types exist here; LeanTween's own enum has many more, such as the quad, back and
/// bounce curves.
/// </summary>
public enum LeanTweenType { linear, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo }

public class LTDescr
{
	internal GameObject go;
	internal Func<Vector3> get;
	internal Action<Vector3> set;
	internal Vector3 from, to;
	internal float time, passed;
	internal LeanTweenType ease = LeanTweenType.linear;
	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }

	internal static float Ease(LeanTweenType type, float t)
	{
		switch (type)
		{
			case LeanTweenType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
			case LeanTweenType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case LeanTweenType.easeInOutSine: return (float)(1 - Math.Cos(Math.PI * t)) / 2;
			case LeanTweenType.easeInExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * t - 10);
			case LeanTweenType.easeOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
			default: return t;
		}
	}
}

public static class LeanTween
{
	internal static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add(GameObject go, Func<Vector3> get, Action<Vector3> set, Vector3 to, float time)
	{
		LTDescr d = new LTDescr { go = go, get = get, set = set, from = get(), to = to, time = time };
		tweens.Add(d);
		return d;
	}
	static LTDescr Position(GameObject go, Vector3 to, float time) { Transform t = go.transform; return Add(go, () => t.localPosition, v => t.localPosition = v, to, time); }
	static LTDescr Rotation(GameObject go, Vector3 to, float time) { Transform t = go.transform; return Add(go, () => t.localEulerAngles, v => t.localEulerAngles = v, to, time); }
	static LTDescr Scaling(GameObject go, Vector3 to, float time) { Transform t = go.transform; return Add(go, () => t.localScale, v => t.localScale = v, to, time); }

	public static LTDescr moveLocalX(GameObject go, float to, float time) { Vector3 p = go.transform.localPosition; p.x = to; return Position(go, p, time); }
	public static LTDescr moveLocalY(GameObject go, float to, float time) { Vector3 p = go.transform.localPosition; p.y = to; return Position(go, p, time); }
	public static LTDescr rotateX(GameObject go, float to, float time) { Vector3 r = go.transform.localEulerAngles; r.x = to; return Rotation(go, r, time); }
	public static LTDescr rotateZ(GameObject go, float to, float time) { Vector3 r = go.transform.localEulerAngles; r.z = to; return Rotation(go, r, time); }
	public static LTDescr scale(GameObject go, Vector3 to, float time) { return Scaling(go, to, time); }
	public static LTDescr scaleX(GameObject go, float to, float time) { Vector3 s = go.transform.localScale; s.x = to; return Scaling(go, s, time); }
	public static LTDescr scaleY(GameObject go, float to, float time) { Vector3 s = go.transform.localScale; s.y = to; return Scaling(go, s, time); }

	public static bool isTweening(GameObject go) { return tweens.Exists(d => d.go == go); }
	public static void cancel(GameObject go) { tweens.RemoveAll(d => d.go == go); }

	// Each tween moves only the axes it changes, so tweens of x and of y on one object go together.
	internal static void Step(float dt)
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (d.go == null) { tweens.Remove(d); continue; }
			float before = LTDescr.Ease(d.ease, d.time <= 0 ? 1 : Math.Min(1, d.passed / d.time));
			d.passed += dt;
			float k = LTDescr.Ease(d.ease, d.time <= 0 ? 1 : Math.Min(1, d.passed / d.time));
			d.set(d.get() + (d.to - d.from) * (k - before));
			if (d.passed >= d.time - 1e-4f) { d.set(Snap(d.get(), d.from, d.to)); tweens.Remove(d); }
		}
	}
	static Vector3 Snap(Vector3 v, Vector3 from, Vector3 to)
	{
		return new Vector3(from.x != to.x ? to.x : v.x, from.y != to.y ? to.y : v.y, from.z != to.z ? to.z : v.z);
	}
}

public static class iTween
{
	internal class Shake { public GameObject go; public Vector3 origin, amount; public float left; }
	internal static readonly List<Shake> shakes = new List<Shake>();

	/// <summary>
	/// Shakes the local position, whereas iTween's ShakePosition works in world space unless
	/// islocal is set.
	/// </summary>
	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		Shake s = shakes.Find(x => x.go == target);
		if (s == null) shakes.Add(s = new Shake { go = target, origin = target.transform.localPosition });
		s.amount = amount;
		s.left = time;
	}

	internal static void Step(float dt)
	{
		foreach (Shake s in shakes.ToArray())
		{
			if (s.go == null) { shakes.Remove(s); continue; }
			s.left -= dt;
			if (s.left <= 0) { s.go.transform.localPosition = s.origin; shakes.Remove(s); continue; }
			// The random offset keeps its full range until time runs out, whereas iTween's shake
			// shrinks the range as it goes on.
			s.go.transform.localPosition = s.origin + new Vector3(UnityEngine.Random.Range(-s.amount.x, s.amount.x), UnityEngine.Random.Range(-s.amount.y, s.amount.y), UnityEngine.Random.Range(-s.amount.z, s.amount.z));
		}
	}
}
