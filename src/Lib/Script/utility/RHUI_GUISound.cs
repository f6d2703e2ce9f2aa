/*
 * While enabled, swaps in a non-null clip as audioClip and triggers OnClick.
 */
using UnityEngine;

public class RHUI_GUISound : RHUI_ButtonSound
{
    private void OnPlayAudio(AudioClip clip = null)
    {
        if(clip != null && enabled)
        {
            audioClip = clip;
            OnClick();
        }
    }
}
