/*
 * Activates the result screen whose list index equals the played mode's UI_SCENE_STATE value;
 * other screens are left untouched.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_ResultHandler : MonoBehaviour 
{
	public List <GameObject> resultScreenList;

	
	//=================================== ActiveResultScreen
	public void ActiveResultScreen(UI_SCENE_STATE playedGameMode)
	{
		resultScreenList[(int)playedGameMode].SetActive(true);
	}
	//=========================================================
}
