// Stand-in for the LeanTween tweening library: each tween runs over its time in the player loop (scaled time), eased, after its delay, repeating if asked.
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInBack, easeOutBack }

public class LTDescr
{
	internal GameObject target;
	internal float time, delay, created;
	internal int repeat = 1;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal System.Action begin;
	internal System.Action<float> apply;
	bool started;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	// Repeats the whole run from its start; a negative count repeats without end.
	public LTDescr setRepeat(int repeat) { this.repeat = repeat; return this; }

	// Applies the tween at the current time; true once it has finished.
	internal bool Step()
	{
		if (!target) return true;
		float t = Time.time - created - delay;
		if (t < 0f) return false;
		if (!started) { started = true; begin(); }
		int loop = time > 0f ? Mathf.FloorToInt(t / time) : int.MaxValue;
		if (repeat >= 0 && loop >= repeat) { apply(Ease(1f)); return true; }
		apply(Ease((t - loop * time) / time));
		return false;
	}

	float Ease(float r)
	{
		const float s = 1.70158f;
		switch (ease)
		{
			case LeanTweenType.easeInBack: return r * r * ((s + 1f) * r - s);
			case LeanTweenType.easeOutBack: r -= 1f; return r * r * ((s + 1f) * r + s) + 1f;
			default: return r;
		}
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		Vector3 from = Vector3.zero;
		return Add(gameObject, time, () => from = tr.position, r => tr.position = from + (to - from) * r);
	}

	// A RectTransform moves by its anchored position, which is its local x and y.
	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
	{
		return moveLocal(rectTrans.gameObject, to, time);
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		Vector3 from = Vector3.zero;
		return Add(gameObject, time, () => from = tr.localPosition, r => tr.localPosition = from + (to - from) * r);
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		Vector3 from = Vector3.zero;
		return Add(gameObject, time, () => from = tr.localScale, r => tr.localScale = from + (to - from) * r);
	}

	// Turns the object by add degrees about the local axis through its own position.
	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
	{
		Transform tr = gameObject.transform;
		Quaternion from = Quaternion.identity;
		return Add(gameObject, time, () => from = tr.localRotation, r => tr.localRotation = from * Quaternion.AngleAxis(add * r, axis));
	}

	static LTDescr Add(GameObject target, float time, System.Action begin, System.Action<float> apply)
	{
		LTDescr d = new LTDescr { target = target, time = time, created = Time.time, begin = begin, apply = apply };
		tweens.Add(d);
		Engine.FrameUpdate -= Update;
		Engine.FrameUpdate += Update;
		return d;
	}

	static void Update(float dt)
	{
		foreach (LTDescr d in tweens.ToArray())
			if (d.Step()) tweens.Remove(d);
	}
}
