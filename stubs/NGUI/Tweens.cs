// Replaces the NGUI kit, not its code: the tweens that animate a widget's scale, alpha or
// position from where it is to a target over a duration.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration;
	float time;

	protected static T Begin<T>(GameObject go, float duration, float delay) where T : UITweener, new()
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.time = -delay;
		tween.enabled = true;
		return tween;
	}

	protected void Update()
	{
		// Time.deltaTime here scales with Time.timeScale, so tweens stop while the game is paused,
		// whereas NGUI's tweens ignore the time scale by default.
		time += Time.deltaTime;
		if (time < 0)
		{
			return;
		}
		float f = duration > 0 ? Mathf.Min(1, time / duration) : 1;
		Sample(f);
		enabled = f < 1;
	}

	protected abstract void Sample(float f);
}

public class TweenScale : UITweener
{
	Vector3 from, to;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration, 0);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}

	protected override void Sample(float f)
	{
		transform.localScale = from + (to - from) * f;
	}
}

public class TweenPosition : UITweener
{
	Vector3 from, to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration, 0);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}

	protected override void Sample(float f)
	{
		transform.localPosition = from + (to - from) * f;
	}
}

public class TweenAlpha : UITweener
{
	float from, to;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration, delay);
		tween.from = go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		return tween;
	}

	protected override void Sample(float f)
	{
		GetComponent<UIWidget>().alpha = from + (to - from) * f;
	}
}
