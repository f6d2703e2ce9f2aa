/*
 * Shows exactly one portrait for a character by hiding every entry and then activating the one
 * indexed by the character's enum value.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_ResultRandomPortrait : MonoBehaviour 
{
	public List<GameObject> portraitList;

	
	//=================================== ActivePortrait
	public void ActivePortrait(CHARACTER index)
	{
		foreach(var obj in portraitList)
		{
			obj.SetActive(false);
		}
		
		// CHARACTER.Default is shown with the entry for the value just below it.
		if (index == CHARACTER.Default)
			index = index - 1;
		
		portraitList[(int)index].SetActive(true);
	}
	//=========================================================
}
