// A small replacement of the LeanTween tweening library: rect moves and alpha fades on LTRect, advanced once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutQuad }

public class LTRect
{
	public Rect rect;
	public float alpha = 1;
	public LTRect(float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
}

// One tween: from where the rect is when its delay ends to the target, over its time.
public class LTDescr
{
	internal LTRect target;
	internal bool fade, started;
	internal Vector3 from, to;
	internal float time, delay, passed;
	internal LeanTweenType ease;
	internal Action<object> onComplete;
	internal object onCompleteParam;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setOnComplete(Action<object> onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnCompleteParam(object onCompleteParam) { this.onCompleteParam = onCompleteParam; return this; }

	Vector3 Value { get { return fade ? new Vector3(target.alpha, 0, 0) : new Vector3(target.rect.x, target.rect.y, 0); } }

	// Advances by dt; true once the tween has ended.
	internal bool Advance(float dt)
	{
		if (!started)
		{
			delay -= dt;
			if (delay > 0) return false;
			started = true;
			from = Value;
			dt = -delay;
		}
		passed += dt;
		float t = Math.Min(1, passed / time);
		if (ease == LeanTweenType.easeOutQuad) t = t * (2 - t);
		Vector3 v = from + (to - from) * t;
		if (fade) target.alpha = v.x;
		else { target.rect.x = v.x; target.rect.y = v.y; }
		return passed >= time;
	}
}

public static class LeanTween
{
	internal static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr alpha(LTRect ltRect, float to, float time) { return Add(new LTDescr { target = ltRect, fade = true, to = new Vector3(to, 0, 0), time = time }); }
	public static LTDescr move(LTRect ltRect, Vector2 to, float time) { return Add(new LTDescr { target = ltRect, to = new Vector3(to.x, to.y, 0), time = time }); }

	static LTDescr Add(LTDescr tween)
	{
		tweens.Add(tween);
		return tween;
	}

	// Called by the engine once a frame with its scaled time, so a timeScale of 0 holds every tween.
	internal static void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
			if (tween.Advance(Time.deltaTime))
			{
				tweens.Remove(tween);
				if (tween.onComplete != null) tween.onComplete(tween.onCompleteParam);
			}
	}
}
