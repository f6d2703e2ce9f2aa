/*
 * A uSequencer event that plays its clip through the shared audio source pool when it fires during
 * playback, and stops the clip when the event is stopped or undone.
 */
using UnityEngine;

[USequencerEvent("Audio/Radiohammer Play Audio")]
[USequencerFriendlyName("Radiohammer Play Audio")]
public class RHUS_AudioEvent : USEventBase {
	
	public AudioClip audioClip;
	public bool loop = false;
	bool wasPlaying;
	
	public RHAudioSourcePool audioPool;
	
	public void Start(){
		// When no pool is assigned, falls back to the object tagged AudioSourcePool.
		if(audioPool == null){
			audioPool = GameObject.FindGameObjectWithTag("AudioSourcePool").GetComponent<RHAudioSourcePool>();
		}
	}
	
	public void Update () {
		
		if(loop == false && audioClip){
		// A non-looping clip gives the event the clip's length as its duration; a looping or empty
		// clip gives -1.
		Duration = audioClip.length;
		} else {
			Duration = -1;	
		}
		
	}
	
	public override void FireEvent() {
		
		if (Sequence.IsPlaying == false) 
		{
			return;
		}
		
		audioPool.PlayAudio (audioClip, loop, true);
		
	}
	
	public override void ProcessEvent(float deltaTime) {}
	public override void ManuallySetTime(float deltaTime) {}
	
	public override void ResumeEvent() {}
	
	public override void PauseEvent() {}
	
	public override void StopEvent() {
		
		UndoEvent();
		
	}
	
	public override void UndoEvent() {
		
		// Nothing is stopped when the event has no affected object.
		if (!AffectedObject) { return; }
		
		audioPool.StopAudio(audioClip, false, 1f);
		
	}
}
