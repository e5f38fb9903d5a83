// Replacement for NGUI's tweeners: each plays from the moment it is added or enabled, eases its value
// from `from` to `to` over `duration`, once, in a loop or ping-pong, and calls onFinished when a Once ends.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	public static void Add(List<EventDelegate> list, Callback callback)
	{
		list.Add(new EventDelegate { callback = callback });
	}

	internal static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray())
			d.callback();
	}
}

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;

	void OnEnable()
	{
		factor = 0;
	}

	/// <summary>
	/// Restarts from 0 on every call; NGUI's PlayForward goes on from the current factor unless
	/// ResetToBeginning is called first.
	/// </summary>
	public void PlayForward()
	{
		factor = 0;
		enabled = true;
	}

	void Update()
	{
		factor += duration > 0 ? Time.deltaTime / duration : 1;
		float t = factor;
		if (style == Style.Loop)
			t = factor - (int)factor;
		else if (style == Style.PingPong)
			t = 1 - System.Math.Abs(factor % 2 - 1);
		else if (t > 1)
			t = 1;
		Apply(t);
		if (style == Style.Once && factor >= 1)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Apply(float t);

	public override string Describe()
	{
		return (enabled ? "playing " : "still ") + style;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float t)
	{
		transform.localPosition = Vector3.Lerp(from, to, t);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Apply(float t)
	{
		transform.localScale = Vector3.Lerp(from, to, t);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float t)
	{
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, t));
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void Apply(float t)
	{
		float a = from + (to - from) * t;
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.alpha = a;
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (sprite != null)
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, a);
	}
}
