/*
 * When enabled, waits until animDelay reports its animation started and this object's animation
 * stops. It then deactivates the object and clears the flag so the next enable waits again.
 */
using System.Collections;
using UnityEngine;

public class RHUI_NoiseActive : MonoBehaviour
{
	public float offTime;
	public RHUI_AnimationDelay animDelay;

	private void OnEnable()
	{
		StartCoroutine("AnimationOff");
	}

	private IEnumerator AnimationOff()
	{
		while (animDelay.isAnimationStart == false)
		{
			yield return null;
		}

		while(animation.isPlaying)
		{ 
			yield return null;
		}

		gameObject.SetActive(false);
		animDelay.isAnimationStart = false;

	}
}
