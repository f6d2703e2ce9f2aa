/*
 * Ignores clicks for duration seconds after each enable, then sends functionName to target on the
 * first click after that.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHUI_ResultCloseMessage : MonoBehaviour 
{
    public GameObject target;
    public string functionName;

    private bool isPossibleSendMessage;
    public float duration = 2.0f;

    private void OnEnable()
    {
        isPossibleSendMessage = false;
        StartCoroutine(WaitDuration());
    }

    private IEnumerator WaitDuration()
    {
        yield return new WaitForSeconds(duration);
        isPossibleSendMessage = true;
    }

    private void OnClick()
    {
        if (!isPossibleSendMessage)
        {
            return;
        }

        if (target != null)
        {
            // Cleared before sending, so one enable yields at most one message; with no target the
            // flag stays set.
            isPossibleSendMessage = false;
            target.SendMessage(functionName);
        }

    }
}
