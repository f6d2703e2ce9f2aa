// Replacement for NGUI 2.x (asset-store plugin): NGUITools.PlaySound, the one member Radiohammer calls.
// Plays the clip once on an AudioSource of a shared, never-destroyed object and returns that source
// (NGUI 2.x plays on the AudioListener's object); returns null for a null clip.
using UnityEngine;

public static class NGUITools
{
	static AudioSource mSource;

	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (clip == null) return null;
		if (mSource == null)
		{
			GameObject go = new GameObject("NGUITools.PlaySound");
			Object.DontDestroyOnLoad(go);
			mSource = go.AddComponent<AudioSource>();
		}
		mSource.pitch = pitch;
		mSource.PlayOneShot(clip, volume);
		return mSource;
	}
}
