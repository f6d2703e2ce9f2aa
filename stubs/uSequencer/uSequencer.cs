// Replacement for uSequencer (asset-store plugin): only the members Radiohammer's scripts call.
// A USSequencer, when played, advances RunningTime by Time.deltaTime in Update, fires each
// USEventBase below it once its FireTime is reached (then ProcessEvent while it lasts), and at
// Duration stops and raises PlaybackFinished. Play/Pause raise PlaybackStarted/PlaybackPaused.
// The types are global as in uSequencer 1.x; the namespace uSequencer (imported by RH_Wayne.cs)
// holds the playback delegate, which Radiohammer's handlers take without arguments.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace uSequencer
{
	public delegate void PlaybackDelegate();
}

[AttributeUsage(AttributeTargets.Class)]
public class USequencerEventAttribute : Attribute
{
	public USequencerEventAttribute(string eventPath) { }
}

[AttributeUsage(AttributeTargets.Class)]
public class USequencerFriendlyNameAttribute : Attribute
{
	public USequencerFriendlyNameAttribute(string friendlyName) { }
}

/// <summary>An event on a sequence's timeline: a child (at any depth) of its USSequencer.</summary>
public abstract class USEventBase : MonoBehaviour
{
	/// <summary>Sequence time (seconds) at which the event fires.</summary>
	public float FireTime = 0f;

	/// <summary>Length in seconds; negative means it has no length.</summary>
	public float Duration { get; set; } = -1f;

	/// <summary>The object the event acts on; defaults to the event's parent (its timeline).</summary>
	public GameObject affectedObject;

	public GameObject AffectedObject
	{
		get
		{
			if (affectedObject != null) return affectedObject;
			return transform.parent != null ? transform.parent.gameObject : gameObject;
		}
	}

	/// <summary>The nearest USSequencer on this object or above it.</summary>
	public USSequencer Sequence
	{
		get
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				USSequencer s = t.GetComponent<USSequencer>();
				if (s != null) return s;
			}
			return null;
		}
	}

	public abstract void FireEvent();
	public abstract void ProcessEvent(float runningTime);
	public virtual void ManuallySetTime(float deltaTime) { }
	public virtual void PauseEvent() { }
	public virtual void ResumeEvent() { }
	public virtual void StopEvent() { }
	public virtual void UndoEvent() { }
}

public class USSequencer : MonoBehaviour
{
	public event uSequencer.PlaybackDelegate PlaybackStarted;
	public event uSequencer.PlaybackDelegate PlaybackPaused;
	public event uSequencer.PlaybackDelegate PlaybackFinished;

	public float Duration = 10f;

	bool mPlaying;
	float mRunningTime;
	USEventBase[] mEvents = new USEventBase[0];
	readonly HashSet<USEventBase> mFired = new HashSet<USEventBase>();

	public bool IsPlaying { get { return mPlaying; } }

	/// <summary>Seconds into the sequence; setting it re-arms the events after that time.</summary>
	public float RunningTime
	{
		get { return mRunningTime; }
		set
		{
			mRunningTime = value;
			mFired.RemoveWhere(e => e == null || e.FireTime > value);
		}
	}

	/// <summary>Plays from the current time (from the start after it finished), resuming paused events.</summary>
	public void Play()
	{
		if (mPlaying) return;
		if (mRunningTime >= Duration) RunningTime = 0f;
		mEvents = GetComponentsInChildren<USEventBase>(true);
		foreach (USEventBase e in new List<USEventBase>(mFired)) if (e != null) e.ResumeEvent();
		mPlaying = true;
		if (PlaybackStarted != null) PlaybackStarted();
	}

	public void Pause()
	{
		if (!mPlaying) return;
		mPlaying = false;
		foreach (USEventBase e in new List<USEventBase>(mFired)) if (e != null) e.PauseEvent();
		if (PlaybackPaused != null) PlaybackPaused();
	}

	protected void Update()
	{
		if (!mPlaying) return;
		mRunningTime += Time.deltaTime;
		if (mRunningTime > Duration) mRunningTime = Duration;

		foreach (USEventBase e in mEvents)
		{
			if (e == null) continue;
			if (!mFired.Contains(e) && e.FireTime <= mRunningTime)
			{
				mFired.Add(e);
				e.FireEvent();
				if (!mPlaying) return; // the event stopped or paused the sequence
			}
			if (mFired.Contains(e) && (e.Duration < 0f || mRunningTime <= e.FireTime + e.Duration))
				e.ProcessEvent(mRunningTime - e.FireTime);
		}

		if (mRunningTime >= Duration)
		{
			mPlaying = false;
			if (PlaybackFinished != null) PlaybackFinished();
		}
	}
}
