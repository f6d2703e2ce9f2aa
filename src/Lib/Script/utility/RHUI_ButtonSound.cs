/*
 * On an NGUI click, plays the clip at the shared SFX volume, but only while this component is
 * enabled.
 */
using UnityEngine;

public class RHUI_ButtonSound : MonoBehaviour
{
    public AudioClip audioClip;

    protected void OnClick()
    {
        if (enabled && audioClip != null)
        {
            NGUITools.PlaySound(audioClip, RHUI_SFXVolume.volume, 1f);
        }
    }
}
