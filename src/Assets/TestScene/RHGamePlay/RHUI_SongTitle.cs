/*
 * Subscribes to the Cani sequence event on the AniManager object. Whenever a scene starts, it
 * shows that scene's song title from the selected stage and plays this object's animation.
 */
using UnityEngine;

public class RHUI_SongTitle : MonoBehaviour {
	
	public RHSMainManager mainMgr = RHSMainManager.Instance;
	
	public UILabel uiSongLabel;
	
	bool isPlayedOnce = false;
	
	int lastSceneNum = -1;
	
	// Use this for initialization
	
	void Start () {
		
		Cani aniMgr = GameObject.Find("AniManager").GetComponent<Cani>();
		aniMgr.SceneStateDelegate += new Cani.SequenceEvent(OnSequence);
	}
	
	void OnSequence(SEQUENCE sequence)
	{
		if (sequence == SEQUENCE.SceneStarted)
		{
			// sceneCount is used directly as the index into songInfo.
			int scene = mainMgr.sceneInfo.sceneCount;
        	uiSongLabel.text = mainMgr.selectedStageInfo.songInfo[scene].title;
			animation.Play();
		}
	}
}
