// Stand-in for the NGUI-style UI kit's tweens (no such kit here): UITweener and the position,
// scale, rotation, alpha and transform tweens. An enabled tween plays: each frame after its delay
// it moves its factor by delta time / duration in its direction (by default on the clock that
// ignores Time.timeScale, as the kit does), applies the value linearly, and a Once tween that
// reaches its end disables itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float factor;
	float direction = 1f;
	bool started;
	float delayLeft;

	public float tweenFactor
	{
		get { return factor; }
		set { factor = Mathf.Clamp01(value); }
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
		Advance(0f);
	}

	public void ResetToBeginning()
	{
		started = false;
		factor = direction < 0f ? 1f : 0f;
		OnUpdate(factor, false);
	}

	void Update()
	{
		Advance(ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime);
	}

	void Advance(float delta)
	{
		if (!started)
		{
			started = true;
			delayLeft = delay;
			delta = 0f;
		}
		if (delayLeft > 0f)
		{
			delayLeft -= delta;
			if (delayLeft > 0f) return;
			delta = -delayLeft;
			delayLeft = 0f;
		}

		factor += duration > 0f ? direction * delta / duration : direction;
		if (style == Style.Loop)
		{
			if (factor > 1f) factor -= Mathf.Floor(factor);
			else if (factor < 0f) factor += Mathf.Ceil(-factor);
		}
		else if (style == Style.PingPong)
		{
			if (factor > 1f) { factor = 2f - factor; direction = -direction; }
			else if (factor < 0f) { factor = -factor; direction = -direction; }
			factor = Mathf.Clamp01(factor);
		}
		else if (duration <= 0f || factor >= 1f && direction > 0f || factor <= 0f && direction < 0f)
		{
			factor = Mathf.Clamp01(factor);
			OnUpdate(factor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
			return;
		}
		OnUpdate(factor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = Vector3.LerpUnclamped(from, to, factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = Vector3.LerpUnclamped(from, to, factor);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localRotation = Quaternion.Euler(Vector3.LerpUnclamped(from, to, factor));
	}
}

// Fades the object's widget; on a uGUI object its CanvasGroup, else its Graphic.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		float a = Mathf.LerpUnclamped(from, to, factor);
		var widget = GetComponent<UIWidget>();
		if (widget) { widget.alpha = a; return; }
		var group = GetComponent<CanvasGroup>();
		if (group) { group.alpha = a; return; }
		var graphic = GetComponent<Graphic>();
		if (graphic) { Color c = graphic.color; c.a = a; graphic.color = c; }
	}
}

// Moves, turns and scales the object between two transforms (from: where it was when it started,
// if none is given).
public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	Vector3 startPosition, startScale;
	Quaternion startRotation;
	bool haveStart;

	public void Play() { PlayForward(); }

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (to == null) return;
		Transform t = transform;
		if (from == null && !haveStart)
		{
			startPosition = t.position;
			startRotation = t.rotation;
			startScale = t.localScale;
			haveStart = true;
		}
		Vector3 p0 = from != null ? from.position : startPosition;
		Quaternion r0 = from != null ? from.rotation : startRotation;
		Vector3 s0 = from != null ? from.localScale : startScale;
		t.position = Vector3.LerpUnclamped(p0, to.position, factor);
		t.rotation = Quaternion.Slerp(r0, to.rotation, factor);
		t.localScale = Vector3.LerpUnclamped(s0, to.localScale, factor);
	}
}
