/*
 * On every enable, asks the main manager whether this mode is usable. It shows only the activeList
 * entry indexed by that ACTIVE_BUTTON value and enables the word balloon unless the mode is
 * Active. RHUI_ModeButtonMessage reads activeState to decide whether clicks go through.
 */
using System.Collections.Generic;
using UnityEngine;

public class RHUI_ModeButtonActive : MonoBehaviour 
{
	public UI_SCENE_STATE modeButtonState;
	public List<GameObject> activeList;
	public RHUI_WordBallonMessage ballonMessage;

	[HideInInspector]
	public ACTIVE_BUTTON activeState;

	private void OnEnable()
	{
		activeState = RHSMainManager.Instance.GetGameModeActive(modeButtonState);
		ActiveButtonMessage();
		ActiveModeButton();

	}

	private void ActiveModeButton()
	{
		if (activeList.Count == 0)
		{ 
			return;
		}
		foreach(GameObject list in activeList)
		{
			list.SetActive(false);
		}

		activeList[(int)activeState].SetActive(true);
	}

	private void ActiveButtonMessage()
	{
		if (activeState == ACTIVE_BUTTON.Active)
		{
			ballonMessage.enabled = false;
		}
		else 
		{
			ballonMessage.enabled = true;
		}
	}
}
