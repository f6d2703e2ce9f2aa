/*
 * At Start, shows a character button as locked or unlocked according to the data manager.
 * activeList[0] is shown when the character is locked and activeList[1] when it is unlocked. The
 * word balloon is enabled only when locked, and the button message only when unlocked.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_CharacterButtonActive : MonoBehaviour 
{
	public USER_SELCTED_CHARCTER buttonCharacter;
	public UIButtonMessage buttonMessage;
    public RHUI_WordBallonMessage ballonMessage;
    public List<GameObject> activeList;

	private void Start()
	{
		// The cast keeps the numeric value, so the character is looked up by the same ordinal.
		bool isActive = RHSMainManager.Instance.dataManager.GetEnableCharacter((CHARACTER)buttonCharacter);

        if (ballonMessage != null)
        {
            ballonMessage.enabled = !isActive;
        }

        if (isActive)
        {
            activeList[0].SetActive(false);
            activeList[1].SetActive(true);
        }
        else
        {
            activeList[0].SetActive(true);
            activeList[1].SetActive(false);
        }

		if (buttonMessage != null)
		{
			buttonMessage.enabled = false;
		}

		if (buttonMessage == null)
		{
			// Falls back to a UIButtonMessage on this object when none is assigned.
			buttonMessage = this.gameObject.GetComponent<UIButtonMessage>();
		}

		ActiveButtonMessage(isActive);
	}

	private void ActiveButtonMessage(bool isEnabled)
	{
		buttonMessage.enabled = isEnabled;
	}
}
