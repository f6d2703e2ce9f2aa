/*
 * When enabled, waits frame by frame until the main manager reports the UI manager loaded. It then
 * shows each of the first five stage buttons only if that stage is open in the current channel and
 * episode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHUI_StageButton : MonoBehaviour 
{
	public List<GameObject> stageButtonList;

	
	//=================================== OnEnable
	void OnEnable()
	{
		StartCoroutine( EnableButton() );
	}
	//=========================================================
	//=================================== EnableButton
	IEnumerator EnableButton()
	{
		while (!RHSMainManager.Instance.uiManagerLoaded)
			yield return null;
		
		OpenButton();
	}
	//=========================================================
	//=================================== OpenButton
	public void OpenButton()
	{
		USER_SELCTED_CHARCTER curChannel = RHUI_ChannelSelect.CurrentChannel;
		EPISODE_STATE curEpisode = RHUI_Episode.curEpState;

		for (int i = 0; i < 5; i++)
		{
			// Channel and episode are sent as enum value plus one and the stage as i + 1, so the
			// first button asks about stage 1; stageButtonList needs five entries.
			bool result = RHSMainManager.Instance.GetStoryStageEnabled((int)curChannel + 1, (int)curEpisode + 1, i + 1);
			
			stageButtonList[i].SetActive(result);
		}
	}
	//=========================================================
}
