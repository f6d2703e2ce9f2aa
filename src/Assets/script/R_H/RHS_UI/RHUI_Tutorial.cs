/*
 * Opens the tutorial object showing only the entry whose index equals the notice's enum value,
 * hiding the rest; a value past the list's end leaves every entry hidden. CloseTutorial hides the
 * whole object.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_Tutorial : MonoBehaviour 
{
	public List<GameObject> tutorialList;

	//=================================== ActiveTutorial
	public void ActiveTutorial(NOTICE_MESSAGE tutorial)
	{
		gameObject.SetActive(true);
		for (int i = 0; i < tutorialList.Count; i++)
		{
			tutorialList[i].SetActive(i == (int)tutorial);
		}
	}
	//=========================================================
	//=================================== CloseTutorial
	private void CloseTutorial()
	{
		gameObject.SetActive(false);
	}
	//=========================================================
}
