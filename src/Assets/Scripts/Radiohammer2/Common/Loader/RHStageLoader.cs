/*
 * Loads a stage from the main manager's selected stage info. After a short pause and an asset
 * cleanup, it adds the shared game scene and then the background scene. It then gives each song's
 * parsed notes and audio clip to the audio and note managers and spawns the chosen character and
 * manager prefabs. gameDataLoaded is false from the start of loading and turns true only after
 * every step, and the object tagged GameStarter is destroyed last.
 */
using UnityEngine;
using System.Collections;

public class RHStageLoader : MonoBehaviour {
	
	private enum LOAD_STATES{
		LoadStart,
		LoadFinished
	}
	RHSMainManager mainMgr;
	
	
	#region Setup
	void Awake () {
		mainMgr = RHSMainManager.Instance;
	}
	#endregion
	
	void Start () {
		SelectedStageInfo stageInfo = mainMgr.selectedStageInfo;
		StartCoroutine (LoadStage(stageInfo.songInfo, stageInfo.character, stageInfo.manager, stageInfo.background));
	}
	
	#region Method
	public IEnumerator LoadStage(SongInfo[] songInfos, CHARACTER character, MANAGER mananger, BACKGROUND background){
		yield return new WaitForSeconds(0.5f);
		
		// Waiting for the unload and then collecting frees assets that nothing references before
		// the new scenes add their own.
		AsyncOperation async = Resources.UnloadUnusedAssets();
        while (!async.isDone) {
            yield return null;
        }
        System.GC.Collect();
		
		ChangeLoadState(LOAD_STATES.LoadStart);
		
		async = Application.LoadLevelAdditiveAsync("gameScene_renewal");
		while (async.isDone != true) {
			yield return 0;
		}
		
		// The background scene must be named exactly as the BACKGROUND enum value.
		async = Application.LoadLevelAdditiveAsync(background.ToString());
		
		
		while (async.isDone != true) {
			yield return 0;
		}
		
		// This runs only after both scenes finish loading, because StoreDataToGameScene looks up
		// the AudioManager and NoteManager objects by name, and those objects must exist by then.
		ParseAndStoreData(songInfos);
		LoadCharacter(character);
		LoadManager(mananger);
		
		ChangeLoadState(LOAD_STATES.LoadFinished);
		Destroy(GameObject.FindWithTag("GameStarter"));
	}
	
	GameObject LoadCharacter(CHARACTER character){
		// Example: MC_WAYNE gives the Resources path Prefebs/Characters/Player_McWayne.
		string path = "Prefebs/Characters/" + mainMgr.dataMgr.charactersInfo[character].prefebFilename;
		return Instantiate( Resources.Load(path,typeof(GameObject))) as GameObject;
	}
	
	GameObject LoadManager(MANAGER manager){
		string path = "Prefebs/Managers/" + mainMgr.dataMgr.managersInfo[manager].prefebFilename;
		return Instantiate( Resources.Load(path,typeof(GameObject))) as GameObject;
	}
	
	
	void StoreDataToGameScene(RHNoteParser[] parsedNotes, AudioClip[] musicClips, SongInfo[] songInfos){
		CAudio musicController = GameObject.Find("AudioManager").GetComponent<CAudio>();
		CNote noteController = GameObject.Find("NoteManager").GetComponent<CNote>();
		
		musicController.musicAudioClips = musicClips;
		musicController.songInfos = songInfos;
		
		noteController.parsedNotes = parsedNotes;
	}
	
	
	void ParseAndStoreData(SongInfo[] songInfos){
		// These are parallel arrays: index i in the notes, the clips and songInfos all describes
		// the same song.
		RHNoteParser[] parsedNotes = new RHNoteParser[songInfos.Length];
		AudioClip[] musicClips = new AudioClip[songInfos.Length];
		
		for(int i = 0 ; i < songInfos.Length ; i++){
			parsedNotes[i] = new RHNoteParser();
			// A missing note file only logs, leaving that parser's arrays null.
			parsedNotes[i].LoadNoteXml(songInfos[i].noteFileName);
			musicClips[i] = Resources.Load<AudioClip>(songInfos[i].soundFileName);
		}
		
		StoreDataToGameScene (parsedNotes, musicClips, songInfos);
	}
	
	void ChangeLoadState(LOAD_STATES states){

		switch(states){
		case LOAD_STATES.LoadStart:
			mainMgr.gameDataLoaded = false;
			mainMgr.gameState = GAME_STATE.LOADING;
			break;
		case LOAD_STATES.LoadFinished:
			// Finishing sets only the flag; gameState is not changed here.
			mainMgr.gameDataLoaded = true;
			break;
		}
	}
	#endregion
}
