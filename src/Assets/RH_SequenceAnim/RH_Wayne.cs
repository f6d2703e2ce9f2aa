/*
 * Player sequencer for one character. Unless the stage background is SexyAnn, Buddahandsome or
 * RockSprit, it moves under the object tagged PlayerSpawn and drops its INTRO sequence before
 * registering delegates.
 */
using uSequencer;
using UnityEngine;

public class RH_Wayne : RHUSequencerPlayer
{
	private bool isBuddaHandsome;

	private void Start()
	{
		base.Start();
		switch (this.mainMgr.selectedStageInfo.background)
		{
		case BACKGROUND.SexyAnn:
		case BACKGROUND.Buddahandsome:
		case BACKGROUND.RockSprit:
			break;
		default:
			base.transform.parent = GameObject.FindGameObjectWithTag("PlayerSpawn").transform;
			this.sequenceAni[(int)SEQUENCE.INTRO] = null;
			break;
		}
		base.RegisterDelegate();
	}
}
