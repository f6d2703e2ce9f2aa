/*
 * Shows the button group for the current UI scene state and hides the one for the previous state,
 * with each state's enum value used as the index into buttonsList.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_ParentButtonSwitch : MonoBehaviour 
{	
	public List<GameObject> buttonsList;

	public GameObject gameModeButton;


	
	//=================================== ActiveButtonParent
	public void ActiveButtonParent(UI_SCENE_STATE currentState, UI_SCENE_STATE prevState)
	{	
		if (prevState != currentState)
			buttonsList[(int)prevState].SetActive(false);
		
		buttonsList[(int)currentState].SetActive(true);

		// gameModeButton is only switched on here, outside gameplay; nothing in this class hides
		// it.
		if (!RHUI_UIManager.IsGamePlay)
			gameModeButton.SetActive(true);
	}
	//=========================================================
}
