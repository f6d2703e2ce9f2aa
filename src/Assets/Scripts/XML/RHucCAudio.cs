/*
 * Holds the music clips and song info for a run and loads one of them into the `AudioSource` along
 * with its BPM. Playback records its DSP start time. The current playback position is turned into
 * a beat number and an offset within that beat.
 */
using UnityEngine;

[System.Serializable]
public class MRInfo
{
	public AudioClip musicClip;
	public float BPM;
}
	
public class CAudio : MonoBehaviour {
	
	public string[] songIDList;
	public AudioClip[] musicAudioClips;	
	
	public SongInfo[] songInfos;
	
	public AudioSource musicAudioSource;
		
	public float BPM;
	public double musicStartedTime;
	
	public void StoreMR(int num)
	{
		// Clears the previous slot's clip reference when moving on to `num`.
		if(num != 0)
			musicAudioClips[num-1] = null;
				
		musicAudioSource.clip = musicAudioClips[num];
		BPM = songInfos[num].bpm;
	}
	
	public void PlayMR()
	{
		musicAudioSource.Play();
		musicStartedTime = AudioSettings.dspTime;
	}
	
	public void StopMR()
	{
		musicAudioSource.Stop();
	}
	
	public float GetMusicPlayedTime()
	{
		if(musicAudioSource)
			return musicAudioSource.time;
			
		return 0;
	}
	
	public float getMusicLength()
	{
		if(musicAudioSource)
			return musicAudioSource.clip.length;
		return 0;
	}
	
	public float getMusicCurrentSample()
	{
		return musicAudioSource.timeSamples;	
	}
	
	public int getCurrentBeat()
	{
		return (int)(musicAudioSource.time / CurrentBpmToTime());
	}
	
	/// <summary>
	/// At BPM 120 a beat lasts 0.5 s, so at 1.3 s played `Beat` is 2 and `beatTime` is 0.3.
	/// </summary>
	public BeatInfo GetBeatInfo()
	{
		BeatInfo info = new BeatInfo();	
		
		info.Beat = getCurrentBeat();
		info.beatTime = GetMusicPlayedTime() - CurrentBpmToTime() * info.Beat;
		
		return info;
	}
	
	public float CurrentBpmToTime()
	{
		return 60 / BPM;
	}
	
	public double CurrentBpmToTimeDouble()
	{
		return 60.0 / BPM;
	}
	
	public void OnRetire()
	{		
		musicAudioSource.Stop();
	}
	
	public void ChangeVolume(float volumn)
	{
		musicAudioSource.volume = volumn;
	}
	
	public void SceneStarted()
	{
		PlayMR();
	}
}
