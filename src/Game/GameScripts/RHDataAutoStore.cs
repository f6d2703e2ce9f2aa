/*
 * One-time hand-off in Start. It copies clips, song IDs and parsed notes from the "DataContainer"
 * object into the audio and note managers, then sets gameDataLoaded, which RHGameManager.Start
 * waits on. Finally it destroys both the container and this object.
 */
using UnityEngine;
using System.Runtime;

public class RHDataAutoStore : MonoBehaviour {

    public CNote noteMgr;
    public CAudio audioMgr;

    void Start()
    {
        // If either reference is unassigned, both are looked up again by object name.
        if (!(noteMgr && audioMgr))
        {
            noteMgr = GameObject.Find("NoteManager").GetComponent<CNote>();
            audioMgr = GameObject.Find("AudioManager").GetComponent<CAudio>();
        }

        GameObject dataContainer = GameObject.Find("DataContainer");
        RHDataContainer data = dataContainer.GetComponent<RHDataContainer>();

        audioMgr.musicAudioClips = data.mrAudioClips;
        audioMgr.songIDList = data.idLists;
        noteMgr.parsedNotes = data.parsedNotes;

        RHSMainManager.Instance.gameDataLoaded = true;

        GameObject.Destroy(dataContainer);
        GameObject.Destroy(this.gameObject);
    }
}
