/*
 * Serializable holders for inspector data. RHDataContainer's clip, ID and parsed-note arrays are
 * what RHDataAutoStore copies into the managers. NoteInfoTemp groups three text assets with a
 * level and song name.
 */
using UnityEngine;


[System.Serializable]
public class SongInfoTemp
{
    public int level;
    public string songName;
}

[System.Serializable]
public class NoteInfoTemp
{
    public TextAsset noteDocAsset;
    public TextAsset inputDocAsset;
    public TextAsset itemAsset;

    public SongInfoTemp info;
}

public class RHDataContainer : MonoBehaviour {

    public AudioClip[] mrAudioClips;
    public string[] idLists;
    public RHNoteParser[] parsedNotes;

    public MRInfo[] musicInfo;
    public NoteInfoTemp[] noteInfos;
}
