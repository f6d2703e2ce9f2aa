using uSequencer;
using UnityEngine;

public class RH_Wayne : RHUSequencerPlayer
{
	private bool isBuddaHandsome;

	private void Start()
	{
		base.Start();
		BACKGROUND background = this.mainMgr.selectedStageInfo.background;
		switch (background)
		{
		case BACKGROUND.SexyAnn:
		case BACKGROUND.Buddahandsome:
		case BACKGROUND.RockSprit:
			break;
		default:
		{
			Transform transform = GameObject.FindGameObjectWithTag("PlayerSpawn").transform;
			base.transform.parent = transform;
			this.sequenceAni[0] = null;
			break;
		}
		}
		base.RegisterDelegate();
	}
}
