/*
 * Reuses AudioSources on this object. PlayAudio takes the first source that is not playing, or
 * adds a new one when all are busy, then sets the clip, the loop flag and the SFX or master
 * volume. StopAudio stops every playing source that holds the given clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHAudioSourcePool : MonoBehaviour {

	List<AudioSource> sourceList = new List<AudioSource>();

	public AudioSource PlayAudio(AudioClip clip, bool loop, bool sfx){
		AudioSource source = sourceList.Find(s => !s.isPlaying);
		if(source == null){
			source = gameObject.AddComponent<AudioSource>();
			sourceList.Add(source);
		}
		source.clip = clip;
		source.loop = loop;
		source.volume = sfx ? RHUI_SFXVolume.volume : RHUI_MasterVolume.volume;
		source.Play();
		return source;
	}

	public void StopAudio(AudioClip clip, bool immediately, float fadeTime){
		foreach(AudioSource source in sourceList){
			if(source.clip == clip && source.isPlaying){
				source.Stop();
			}
		}
	}
}
