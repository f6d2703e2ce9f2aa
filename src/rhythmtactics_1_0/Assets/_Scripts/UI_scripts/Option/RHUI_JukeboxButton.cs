using UnityEngine;

public class RHUI_JukeboxButton : MonoBehaviour 
{
	//=================================== ActiveButton
	public void ActiveButton()
	{
		gameObject.SetActive(true);
	}
	//=========================================================
	//=================================== InActiveButton
	public void InActiveButton()
	{
		gameObject.SetActive(false);
	}
	//=========================================================
}
