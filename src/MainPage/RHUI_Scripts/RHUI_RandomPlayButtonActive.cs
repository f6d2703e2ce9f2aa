/*
 * On start, reads whether random play is open for this difficulty and shows the matching button,
 * then enables exactly one of the balloon message or the click forwarder.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_RandomPlayButtonActive : MonoBehaviour 
{
	public LEVEL_OF_DIFFICULTY diffculty;

	public RHUI_WordBallonMessage ballonMessage;
	public RHUI_RandomPlayMessage randomPlayMessage;

	public List<GameObject> activeList;

	
	//=================================== Start()
	void Start() 
	{
		bool isOpend = RHSMainManager.Instance.dataManager.GetRandomEnabled(diffculty);
		
		foreach (var obj in activeList)
		{
			obj.SetActive(false);
		}
		
		if (!isOpend)
		{
			activeList[0].SetActive(true);
			
			ballonMessage.enabled = true;
		}
		else
		{
			activeList[1].SetActive(true);
			
			ballonMessage.enabled = false;
		}
		
		// Keeps the two messages exclusive, so a locked button's click is not forwarded by
		// RHUI_RandomPlayMessage.
		randomPlayMessage.enabled = !ballonMessage.enabled;
	}
	//=========================================================
}
