/*
 * Handles a single click by disabling the collider, showing the touch-protect object and, after
 * delay seconds, sending the message named by function to target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHUI_DelayFromOnClick : MonoBehaviour 
{
    public float delay;
    public GameObject target;
    public string function;
    private bool isPushed;

    public GameObject touchProtect;
    public BoxCollider boxCollider;

	private void OnClick()
	{
        // Nothing in this class clears isPushed, so only the first click takes effect.
        if (isPushed)
        {
            return;
        }

        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }

        touchProtect.SetActive(true);
        StartCoroutine("DelayFromOnClick");
        isPushed = true;
	}

    private IEnumerator DelayFromOnClick()
    {
        yield return new WaitForSeconds(delay);
        target.SendMessage(function);
    }
}
