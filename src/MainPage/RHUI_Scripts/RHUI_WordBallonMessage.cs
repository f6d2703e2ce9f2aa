/*
 * Shows a balloon with the notice text for lockMessage when this object is clicked and hides it
 * again after showTime seconds; disabling the component hides it at once.
 */
using UnityEngine;
using System.Collections;

public class RHUI_WordBallonMessage : MonoBehaviour 
{
	public NOTICE_MESSAGE lockMessage;
	public GameObject ballonObject;
	public UILabel ballonLabel;
	public float showTime = 3f;

	//=================================== OnClick
	private void OnClick()
	{
		if (!enabled)
			return;

		ballonLabel.text = RHSMainManager.Instance.dataManager.GetNoticeMessage(lockMessage);
		ballonObject.SetActive(true);
		// Stopping the named timer first restarts the countdown, so an earlier click cannot hide
		// the balloon early.
		StopCoroutine("HideBallon");
		StartCoroutine("HideBallon");
	}
	//=========================================================
	//=================================== HideBallon
	private IEnumerator HideBallon()
	{
		yield return new WaitForSeconds(showTime);
		ballonObject.SetActive(false);
	}
	//=========================================================
	//=================================== OnDisable
	private void OnDisable()
	{
		ballonObject.SetActive(false);
	}
	//=========================================================
}
