using UnityEngine;
using QuameZa.XML;

public class CNote : MonoBehaviour {
	
	struct NoteData
	{
		public NoteElement[] musicNote;
		public NoteElement[] inputNote;
		public NoteElement[] itemNote;
		public NoteElement[] noticeNote;
		public SongInfoTemp songInfo;
	}
	
	
	//ready note doc for play game at InGame Stage
	public NoteInfoTemp[] docInfo;
	
	//reload note doc, and state
	//this value will be able changed at choice a specific Stage and Mode
	public NoteElement[] musicNote;
	public NoteElement[] inputNote;
	public NoteElement[] itemNote;
	public NoteElement[] noticeNote;
		
	//give this value for using other components
	public SongInfoTemp currentSongInfo;
		
	//for using Random Note
	private NoteData[] allNoteData;
	public RHGameManager gameMgr;
	public bool customizeStart;
	
	// note data processing parser array
	public RHNoteParser[] parsedNotes;

	public void StoreDocAsset(int num)
	{	
		// Takes the parsed arrays for one song by index. The song info is set to a fixed
		// placeholder with level 0.
		musicNote = parsedNotes[num].musicNotes;
		inputNote = parsedNotes[num].inputNotes;
		itemNote = parsedNotes[num].itemNotes;
		noticeNote = parsedNotes[num].noticeNotes;
		
		currentSongInfo.level = 0;
		currentSongInfo.songName = "not support for renewal dev period.";
		
		return;
	}
	
	void Awake()
	{
		// Without customizeStart, Initialize has to be called before the notes are used.
		if(customizeStart)
		{
			allNoteData = new NoteData[docInfo.Length];
			InitNoteData();
		}
	}
	
	public bool Initialize()
	{
		allNoteData = new NoteData[docInfo.Length];
		InitNoteData();

		return true;
	}
		
	void Start()
	{
		// Falls back to an RHGameManager on the same object.
		if(!gameMgr)
			gameMgr = this.gameObject.GetComponent<RHGameManager>();
	}
	
	private void InitNoteData()
	{
		for(int i = 0; i < docInfo.Length; ++i)
		{
			allNoteData[i].musicNote = QuameZa.XML.RHNote.ParseNoteData(docInfo[i].noteDocAsset);
			allNoteData[i].inputNote = QuameZa.XML.RHNote.ParseNoteData(docInfo[i].inputDocAsset);
			//for item
			allNoteData[i].itemNote = QuameZa.XML.RHNote.ParseNoteData(docInfo[i].itemAsset);		
			
			allNoteData[i].songInfo = docInfo[i].info;
			
			// Each entry is cleared after parsing, so a second InitNoteData on the same docInfo
			// reads null entries.
			docInfo[i] = null;
		}
	}
}
