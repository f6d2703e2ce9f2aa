/*
 * Plays the assigned clip through NGUI at volume 1 and pitch 1.
 */
using UnityEngine;

public class RHUI_InGamePauseButtonSound : MonoBehaviour {

	public AudioClip audioClip;
	public void Play(){
		NGUITools.PlaySound(audioClip, 1, 1);
	}
}
