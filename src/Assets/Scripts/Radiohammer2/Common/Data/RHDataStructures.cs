/*
 * Plain data holders for the game: character, manager and item records, the player profile with a
 * count for each item, the per-run effect values that item callbacks set, and a parser that turns
 * a note-chart XML asset into four arrays of timed notes. RHUserInfo looks up its selected
 * character and manager in the main manager's tables, so those tables need an entry for the
 * current selection before either getter is called. The parser is used by creating it and calling
 * one LoadNoteXml overload. Its arrays stay unset until a load succeeds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class RHCharacterInfo{
	public string name;
	public CHARACTER characterEnum;
	public string prefebFilename;
	public int HP;
	public GameLogicFunction func;
	public MANAGER defaultManager;
}

public class RHManaerInfo{
	public string name;
	public MANAGER managerEnum;
	public string prefebFilename;
	public PAYMENT_TYPE payType;
	public int cost;
}

public class RHUserInfo{
	public int ID;
	public int coin;
	public int vinyl;
	public int bestScore;
	public CHARACTER characterSelect;
	public MANAGER managerSelect;
	/// <summary>
	/// Holds one count per ITEM value. The constructor seeds every key with 0, so indexing by any
	/// defined item finds an entry.
	/// </summary>
	public Dictionary<ITEM, int> ownedItem = new Dictionary<ITEM, int>();
	
	public RHUserInfo(){
		Init();
	}
	
	void Init(){
		foreach(ITEM item in Enum.GetValues(typeof(ITEM))){
			ownedItem.Add(item , 0);
		}
	}
	
	public RHCharacterInfo GetCharacterInfo(){
		return RHSMainManager.Instance.charactersInfo[characterSelect];
	}
	
	public RHManaerInfo GetManagerInfo(){
		return RHSMainManager.Instance.managersInfo[managerSelect];
	}
	
}

public class RHItemInfo{
	public ITEM itemEnum;
	public string name;
	public string tooltip;
	public PAYMENT_TYPE payType;
	public int cost;
	public GameLogicFunction func;
}

/// <summary>
/// Per-run modifiers written by the item callbacks in RHItemDataBase; the defaults mean no item has
/// been applied.
/// </summary>
public class ExtraEffect{
	public float continuosRecovery = 0;
	public bool revive_Item = false;
	public bool revive_Character = false;
	public int comboDefence = 0;
	public int comboStart = 0;
	public int feverCombo = 0;
	public int feverUp = 0;
	public bool feverStart = false;
	public bool randomBox = false;
}

public class RHNoteParser{

	public NoteElement[] musicNotes;
	public NoteElement[] inputNotes;
	public NoteElement[] itemNotes;
	public NoteElement[] noticeNotes;
	
	public RHNoteParser(){
	}
	
	public void LoadNoteXml(TextAsset noteTextAsset){
		System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
		// With no resolver, the parser fetches no external DTDs or entities that the chart refers
		// to.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(noteTextAsset.text);
		
		System.Xml.XmlElement rootElement = xmlDoc.DocumentElement;
		
		musicNotes = GetParseNotes(rootElement ,"MusicNote");
		inputNotes = GetParseNotes(rootElement, "InputNote");
		itemNotes = GetParseNotes(rootElement, "ItemNote");
		noticeNotes = GetParseNotes(rootElement, "NoticeNote");
		
	}
	
	/// <summary>
	/// Loads the chart from Resources by path. If the asset is missing it logs and returns, leaving
	/// the note arrays as they were, which is null on a new parser.
	/// </summary>
	public void LoadNoteXml(string resourceFileName){
		TextAsset musicNoteXml = Resources.Load<TextAsset>(resourceFileName);
		if(musicNoteXml == null){
			Debug.Log("There is no NoteFile named " + resourceFileName);
			return;
		}
		
		LoadNoteXml(musicNoteXml);
		
	}
	
	NoteElement[] GetParsedNotes(System.Xml.XmlNodeList xmlNotes){
		NoteElement[] notes = new NoteElement[xmlNotes.Count];
		for(int i = 0; i < xmlNotes.Count; i++){
			// TryParse leaves 0 in the field when the text is not a number.
			int.TryParse(xmlNotes[i].Attributes["type"].Value, out notes[i].pattern);
			// Invariant culture makes "1.5" parse as 1.5 even on devices whose locale uses a comma
			// as the decimal separator.
			float.TryParse(xmlNotes[i].Attributes["time"].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out notes[i].hitTime);
		}
		
		return notes;
	}
	
	NoteElement[] GetParseNotes(System.Xml.XmlElement documentElement, string elementTagName){
		// Only the first element with this tag is read, and each of its child nodes becomes one
		// note, so the chart needs all four section tags.
		System.Xml.XmlNodeList xmlList = documentElement.GetElementsByTagName(elementTagName)[0].ChildNodes;
		return GetParsedNotes(xmlList);
		
	}
	
	
} 
