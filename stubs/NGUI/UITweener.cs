// Replacement for NGUI 2.x (asset-store plugin): UITweener and TweenScale.
// Only the members Radiohammer's scripts call. A tween runs while enabled: each Update it moves
// its factor by Time.deltaTime / duration (forward or back), samples it, and at 1 (or 0 going
// back) calls onFinished, sends callWhenFinished to eventReceiver and disables itself, as NGUI 2.x's
// "Once" style does (linear only).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);

	/// <summary>Called when the tween reaches its end (NGUI 2.x).</summary>
	public OnFinished onFinished;

	/// <summary>When finished, callWhenFinished is sent to eventReceiver (NGUI 2.x).</summary>
	public GameObject eventReceiver;
	public string callWhenFinished;

	/// <summary>Seconds from 0 to 1.</summary>
	public float duration = 1f;

	float mFactor = 0f;
	float mDirection = 1f; // +1 forward, -1 reverse

	/// <summary>Plays toward to (forward) or back toward from, from the current factor.</summary>
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>Puts the tween back at the start of its current direction.</summary>
	public void Reset()
	{
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected void Update()
	{
		float perSecond = duration > 0f ? 1f / duration : 1000f;
		// This uses Time.deltaTime, unlike NGUI 2.x tweens, which ignore the time scale by
		// default.
		mFactor += mDirection * perSecond * Time.deltaTime;

		if (mFactor > 1f || mFactor < 0f)
		{
			mFactor = mFactor > 1f ? 1f : 0f;
			Sample(mFactor, true);
			if (onFinished != null) onFinished(this);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			// The handler may have played it the other way: only stop at the end it is heading to.
			if ((mFactor == 1f && mDirection > 0f) || (mFactor == 0f && mDirection < 0f))
				enabled = false;
		}
		else Sample(mFactor, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(factor, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

/// <summary>Tweens transform.localScale from "from" to "to".</summary>
public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = new Vector3(
			from.x + (to.x - from.x) * factor,
			from.y + (to.y - from.y) * factor,
			from.z + (to.z - from.z) * factor);
	}
}
