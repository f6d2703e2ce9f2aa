/*
 * Plays this object's legacy animation each time the AniManager object's Cani raises a note whose
 * pattern equals monsterPatternNum, listening only while enabled.
 */
using UnityEngine;

public class RHUSequencerMonster : MonoBehaviour
{
	public int monsterPatternNum;

	private Cani aniMgr;

	private void OnEnable()
	{
		aniMgr = GameObject.Find("AniManager").GetComponent<Cani>();
		aniMgr.NoteDelegate += OnNote;
	}

	private void OnDisable()
	{
		aniMgr.NoteDelegate -= OnNote;
	}

	private void OnNote(int pattern)
	{
		if (pattern == monsterPatternNum && animation != null)
		{
			animation.Play();
		}
	}
}
