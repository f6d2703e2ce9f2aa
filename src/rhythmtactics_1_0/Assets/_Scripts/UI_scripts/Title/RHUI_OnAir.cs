/*
 * Shows an on-air or off-air mark for an episode of the current channel, depending on whether that
 * episode's first stage is enabled in the data manager. ActiveMarkWidhIdle records the previous
 * and current state, swaps the two mark objects, and freezes or runs the idle animation.
 * ActiveMarkWithEntrance also freezes the entrance animation at its start when off air, and
 * re-enables its object when on air.
 */
using UnityEngine;


public class RHUI_OnAir : MonoBehaviour 
{
	ONAIR_STATE curOnAirState = ONAIR_STATE.OnAir;
	ONAIR_STATE prevOnAirState = ONAIR_STATE.OnAir;
	
	public ONAIR_STATE CurOnAirState
	{
		get { return curOnAirState; }
		private set { curOnAirState = value; }
	}
	
	public ONAIR_STATE PrevOnAirState 
	{
		get { return prevOnAirState; }
		private set { prevOnAirState = value; }
	}
	
	public Animation entranceAnim;
	public Animation idleAnim;
	public GameObject[] switchObjectList;
	
	public void ActiveMarkWithEntrance(EPISODE_STATE epState)
	{
		{
			ONAIR_STATE isOnAir = ActiveMarkWidhIdle(epState);
			
			if (isOnAir == ONAIR_STATE.OffAir)
			{
				AnimtaionCotrol(entranceAnim, 0, 0); 
			}
			else if (isOnAir == ONAIR_STATE.OnAir)
			{
				// Turning the object off and on re-runs whatever it does on enable.
				entranceAnim.gameObject.SetActive(false);
				entranceAnim.gameObject.SetActive(true);
			}
		}
	}
	
	public ONAIR_STATE ActiveMarkWidhIdle(EPISODE_STATE epState)
	{
		// Channel and episode become 1-based with stage 1. For example, channel 0 and Episode2
		// give GetID(1, 2, 1).
		StageID targetStageID = QuameZa.Data.RHData.GetID((int)RHUI_ChannelSelect.CurrentChannel + 1, (int)epState + 1, 1);

		bool isEnableStage = RHSMainManager.Instance.dataManager.GetEnableStage(targetStageID);
		ONAIR_STATE onAirState;
		if (isEnableStage)
		{
			onAirState = ONAIR_STATE.OnAir;
		}
		else 
		{
			onAirState = ONAIR_STATE.OffAir;
		}
		SetMarkState(onAirState);
		SwitchOnAirMark(onAirState);
		
		if (onAirState == ONAIR_STATE.OffAir)
		{
			AnimtaionCotrol(idleAnim, 0, 0);
		}
		else if (onAirState == ONAIR_STATE.OnAir)
		{
			AnimtaionCotrol(idleAnim, 0, 1);
		}

		return onAirState;
	}
	
	private void SetMarkState(ONAIR_STATE state)
	{
		PrevOnAirState = CurOnAirState;
		CurOnAirState = state;
	}
	
	private void SwitchOnAirMark(ONAIR_STATE state)
	{
		if (state == ONAIR_STATE.OffAir)
		{
			// The ONAIR_STATE values index switchObjectList, so it needs an entry for each state.
			switchObjectList[(int)ONAIR_STATE.OffAir].SetActive(true);
			switchObjectList[(int)ONAIR_STATE.OnAir].SetActive(false);
		}
		else if (state == ONAIR_STATE.OnAir)
		{
			switchObjectList[(int)ONAIR_STATE.OffAir].SetActive(false);
			switchObjectList[(int)ONAIR_STATE.OnAir].SetActive(true);
		}
		
	}
	
	/// <summary>
	/// A speed of 0 holds every state at the given time, and a speed of 1 lets it run.
	/// </summary>
	private void AnimtaionCotrol(Animation anim, float time, float speed)
	{
		foreach (AnimationState state in anim)
		{
			state.time = time;
			state.speed = speed;
		}
	}
}
