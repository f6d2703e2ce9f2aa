/*
 * Paired toggle: a click deactivates this button's object and activates otherButton's, so when
 * each names the other, clicking back and forth swaps which of the two is shown.
 */
using UnityEngine;

public class RHUI_JukeboxButton : MonoBehaviour 
{
	public RHUI_JukeboxButton otherButton;

	//=================================== OnClick
	private void OnClick()
	{
		InActiveButton();
		otherButton.ActiveButton();
	}
	//=========================================================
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
