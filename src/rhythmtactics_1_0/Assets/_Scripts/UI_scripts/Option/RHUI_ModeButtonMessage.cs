/*
 * On click, sends methodName with this GameObject to targetObject, or to this object when none is
 * set. It sends only when the child RHUI_ModeButtonActive, cached in Awake, reports Active. An
 * empty methodName does nothing.
 */
using UnityEngine;

public class RHUI_ModeButtonMessage : MonoBehaviour 
{
	public GameObject targetObject;
	public string methodName;

	RHUI_ModeButtonActive modeActive;

	private void Awake()
	{
		
		modeActive = 
				this.gameObject.GetComponentInChildren<RHUI_ModeButtonActive>();
	}

	private void OnClick()
	{
		if (string.IsNullOrEmpty(methodName))
		{
			return;
		}
		
		if (targetObject == null)
		{
			targetObject = gameObject;
		}
		
		if (modeActive.activeState == ACTIVE_BUTTON.Active)
		{
			targetObject.SendMessage(methodName, this.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}
