/*
 * Freezes the object's legacy animations at their first frame each time it is enabled, then plays
 * them at normal speed after delay seconds and sets isAnimationStart.
 */
using UnityEngine;
using System.Collections;

public class RHUI_AnimationDelay : MonoBehaviour 
{
	public float delay;

	[HideInInspector]
	public bool isAnimationStart = false;

	void OnEnable()
	{
		if (!animation.enabled)
		{
			animation.enabled = true;
		}

		StartCoroutine("DelayAnimation");
	}

	private IEnumerator DelayAnimation()
	{
		// Speed 0 at time 0 holds the first pose while the wait runs.
		SetAnimationState(0, 0);
		gameObject.animation.Play();
	
		yield return new WaitForSeconds(delay);

		SetAnimationState(0, 1);
		gameObject.animation.Play();

		isAnimationStart = true;
	}

	private void SetAnimationState(float time, float speed)
	{
		foreach (AnimationState animState in animation) 
		{
			animState.time = time;
			animState.speed = speed;
		}
	}
}
