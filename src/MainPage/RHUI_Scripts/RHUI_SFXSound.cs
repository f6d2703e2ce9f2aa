/*
 * Plays the clip once at the shared SFX volume each time this object becomes enabled, if a clip is
 * set.
 */
using UnityEngine;

public class RHUI_SFXSound : MonoBehaviour 
{
	public AudioClip audioClip;

	//=================================== OnEnable
	private void OnEnable()
	{
		if (audioClip != null)
			NGUITools.PlaySound(audioClip, RHUI_SFXVolume.volume, 1f);
	}
	//=========================================================
}
