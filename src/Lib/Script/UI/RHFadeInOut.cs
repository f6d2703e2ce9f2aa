/*
 * Plays full-screen fade clips on this object's legacy Animation component, switching its renderer
 * on first. Fade-in and the fever-end white flash switch the renderer off and stop the animation
 * once the clip's length has passed. Fade-out leaves the renderer on, so the object stays visible
 * after the clip ends.
 */
using UnityEngine;
using System.Collections;

public class RHFadeInOut : MonoBehaviour
{
	public AnimationClip                fadeIn;
	public AnimationClip                fadeOut;
	public AnimationClip                WhiteInOut;

	//////////////////////////////////////////////////////////////////////////////////////////

	public void OnFadeIN()
	{
        // A missing clip makes the call do nothing.
        if(fadeIn)
        {
            gameObject.renderer.enabled     = true;
		    animation.clip                  = fadeIn;
            // The timer runs for the length of the clip just assigned, so the renderer turns off
            // as that clip ends.
            StartCoroutine(OffRendereAfter(animation.clip.length));
            animation.Play();
        }
	}

    //////////////////////////////////////////////////////////////////////////////////////////

    public void                OnFadeOut()
    {
        if(fadeOut)
        {
            gameObject.renderer.enabled     = true;
            animation.clip                  = fadeOut;
            animation.Play();
        }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public void                OnFeverEnd()
    {
        if(WhiteInOut)
        {
            gameObject.renderer.enabled     = true;
            animation.clip                  = WhiteInOut;
            StartCoroutine(OffRendereAfter(animation.clip.length));
            animation.Play();
        }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    private IEnumerator                OffRendereAfter(float waitSec)
    {
        yield return new WaitForSeconds(waitSec);
        renderer.enabled = false;
        animation.Stop();
    }
}
