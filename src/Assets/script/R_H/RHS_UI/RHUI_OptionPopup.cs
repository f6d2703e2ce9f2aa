/*
 * Holds references to master and effects audio sources for the options popup.
 */
using UnityEngine;

public class RHUI_OptionPopup : MonoBehaviour 
{
    public AudioSource masterVolume;
    public AudioSource sfxVolume;

    private void OnSliderChange()
    {
        
    }
}
