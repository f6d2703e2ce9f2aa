/*
 * Keeps targetObj active while the listed animations play. OnEnable activates it, and a coroutine
 * waits for each animation in turn to stop before deactivating it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHUI_TouchProtectFromAnimation : MonoBehaviour 
{
	public List<Animation> animationList;

	public GameObject targetObj;

	void OnEnable ()
	{
		if (targetObj != null)
		{
			targetObj.SetActive(true);
		}

		StartCoroutine("AnimationCheck");
	}

	IEnumerator AnimationCheck ()
	{
		// With an empty list, the coroutine reaches the deactivation before its first yield, so
		// targetObj is switched off again within OnEnable.
		if (animationList.Count > 0)
		{
			foreach (var anim in animationList)
			{
				while (anim.isPlaying)
					yield return null;
			}
		}

		if (targetObj != null)
		{
			targetObj.SetActive(false);
		}
	}
}
