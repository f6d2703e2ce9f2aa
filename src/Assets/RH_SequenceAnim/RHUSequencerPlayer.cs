/*
 * Start caches the main manager and the AniManager's Cani, so RegisterDelegate must run after
 * Start; each character sequence then plays sequenceAni at the sequence's index, skipping
 * out-of-range or empty slots.
 */
using uSequencer;
using UnityEngine;

public class RHUSequencerPlayer : MonoBehaviour
{
	protected RHSMainManager mainMgr;

	protected Cani aniMgr;

	public USSequencer[] sequenceAni;

	protected void Start()
	{
		mainMgr = RHSMainManager.Instance;
		aniMgr = GameObject.Find("AniManager").GetComponent<Cani>();
	}

	protected void RegisterDelegate()
	{
		aniMgr.CharacterSequenceDelegate += OnSequence;
	}

	protected void OnSequence(SEQUENCE seq)
	{
		int idx = (int)seq;
		if (sequenceAni.Length > idx && sequenceAni[idx] != null)
		{
			sequenceAni[idx].Play();
		}
	}
}
