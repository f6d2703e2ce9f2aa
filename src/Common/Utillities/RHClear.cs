/*
 * Plays the clear clip on the attached AudioSource when OnStageClear is received.
 */
using UnityEngine;

public class RHClear : MonoBehaviour {
	public AudioClip clip;
	
	public void OnStageClear () {
		audio.clip = clip;
		audio.Play();
	}
}
