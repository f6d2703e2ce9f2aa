/*
 * Serves as a hub of delegate fields for notes, input, judgements, BPM changes, damage, items,
 * sequences and combo changes, which other game code such as `RHGameLogic` invokes. Each delegate
 * starts bound to an empty static handler, so invoking it before any handler is added does nothing
 * rather than failing on null. The class also passes beat info and BPM through from its `CAudio`
 * component.
 */
using UnityEngine;

public class Cani : MonoBehaviour {
	
	public static bool debugMode = true;

	public CAudio audioMgr;
	
	public delegate void PlayMotion(int pattern);
	public delegate void PlayJudgeMotion(int monsterPattern, JUDGE_TYPE judge);
	public delegate void BPMChangeEvent(float changedBPM);
	public delegate void DamageEvent();
	public delegate void SequenceEvent(SEQUENCE seq);
	public delegate void ItemEvenet(BOX_ITEM itemType);
	
	/// <summary>
	/// `InGameSequenceDelegate` and `SequenceDelegate` start bound to the same `OnSequence`
	/// handler, but they are separate fields with separate handler lists.
	/// </summary>
	public SequenceEvent InGameSequenceDelegate = new SequenceEvent(OnSequence);
	public PlayMotion NoteDelegate = new PlayMotion(OnNote);
	public PlayMotion InputDelegate = new PlayMotion(OnInput);
	public PlayJudgeMotion JudgeDelegate = new PlayJudgeMotion(OnJudge);
	public BPMChangeEvent BPMChangeDelegate = new BPMChangeEvent(OnBpmChanged);
	public DamageEvent DamageDelegate = new DamageEvent(OnDamage);
	public SequenceEvent SequenceDelegate = new SequenceEvent(OnSequence);
	public PlayMotion ItemDelegate = new PlayMotion(OnItemNote);
	public ItemEvenet ItemPickDelegate = new ItemEvenet(OnItemPick);
	public SequenceEvent SceneChangeimmediately = new SequenceEvent(OnBackgroundSequence);
	public SequenceEvent SceneStateDelegate = new SequenceEvent(OnSceneStateSequence);
	public SequenceEvent CharacterSequenceDelegate = new SequenceEvent(OnCharacterSequence);
	public SequenceEvent SceneSequenceDelegate = new SequenceEvent(OnSceneSequence);
	
	public PlayMotion ComboDelegate = new PlayMotion(OnComboIncrease);
	
	//Callback events
	static void OnJudge(int monsterPattern, JUDGE_TYPE judge)
	{
	}
	
	static void OnNote(int pattern)
	{
		
	}
	
	static void OnInput(int pattern)
	{
	}
	
	static void OnBpmChanged(float changedBPM)
	{
		
	}
	
	static void OnDamage()
	{
	}
	
	static void OnItemNote(int pattern)
	{
	}
	
	static void OnSequence(SEQUENCE seq)
	{		
	}
	
	static void OnItemPick(BOX_ITEM itemType)
	{
	}
	
	static void OnBackgroundSequence(SEQUENCE seq)
	{		
	}

	static void OnSceneStateSequence(SEQUENCE seq)
	{
	}
	
	static void OnComboIncrease(int combo)
	{
	}
	
	static void OnCharacterSequence(SEQUENCE seuq)
	{
	}
	
	static void OnSceneSequence(SEQUENCE seuq)
	{
	}
	
	/// <summary>
	/// Both accessors read from `audioMgr`, which must be assigned before they are called.
	/// </summary>
	public BeatInfo getBeatInfo()
	{		
		return audioMgr.GetBeatInfo();		
	}
	
	public float GetBPM()
	{
		return audioMgr.BPM;
	}
}
