/*
 * Builds the track result screen. Awake loads the play result into seven number animations, shows
 * the track's medal and fills the next-target label from that medal. Start launches a coroutine
 * that waits until each number animation completes and, when the medal animation is enabled, until
 * it stops, then shows the close button. ActiveMedal uses dataManager's notice flag to decide
 * whether the medal plays its animation and sound, and the medal it returns lets SetNextScore
 * choose between the next target score and the complete mark.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHUI_ResultTrackPlay : MonoBehaviour 
{
	public RHUI_NumberAnimation scoreAnim;
		
	public RHUI_NumberAnimation maxComboAnim;

	public RHUI_NumberAnimation perfectAnim;
	
	public RHUI_NumberAnimation greatAnim;
	
	public RHUI_NumberAnimation goodAnim;
	
	public RHUI_NumberAnimation badAnim;
	
	public RHUI_NumberAnimation missAnim;


	public UILabel nextScoreLabel;
	
	public List<GameObject> medalList;
	
	public GameObject medalNecklace;
	
	public GameObject noMedal;

	public GameObject nextMark;
	
	public GameObject completeMark;

	public GameObject medalParent;
	
	public GameObject closeButton;
	
	//=================================== Awake
	void Awake()
	{
		PlayResult result = RHSMainManager.Instance.GetPlayResult();
		
		// Targets are assigned before Init so each animation runs toward the play's value.
		SetNumberData(ref scoreAnim, ref result.score);
		SetNumberData(ref maxComboAnim, ref result.maxCombo);
		SetNumberData(ref perfectAnim, ref result.perpect);
		SetNumberData(ref greatAnim, ref result.great);
		SetNumberData(ref goodAnim, ref result.good);
		SetNumberData(ref badAnim, ref result.bad);
		SetNumberData(ref missAnim, ref result.miss);
		
		scoreAnim.Init();
		maxComboAnim.Init();
		perfectAnim.Init();
		greatAnim.Init();
		goodAnim.Init();
		badAnim.Init();
		missAnim.Init();

		// ActiveMedal runs first because SetNextScore chooses its target from the medal it
		// returns.
		TRACK_ACHIEVEMENT ackivement = ActiveMedal();

		SetNextScore(ackivement);
	}
	//=========================================================
	//=================================== OnEnable
	void OnEnable()
	{
	}
	//=========================================================
	//=================================== Start
	void Start()
	{
		//I chekc the animation end. Because you can't say the end of numberLabel animation.
		StartCoroutine("AnimationFinishCheck");
	}
	//=========================================================
	//=================================== AnimationFinishCheck
	IEnumerator AnimationFinishCheck()
	{
		while (!maxComboAnim.isComplete)
			yield return null;
		
		while (!perfectAnim.isComplete)
			yield return null;
		
		while (!greatAnim.isComplete)
			yield return null;
		
		while (!goodAnim.isComplete)
			yield return null;
		
		while (!badAnim.isComplete)
			yield return null;
		
		while (!scoreAnim.isComplete)
			yield return null;
		
		while (!missAnim.isComplete)
			yield return null;
		
		while (!scoreAnim.isComplete)
			yield return null;

		Animation medalAnim = medalParent.GetComponent<Animation>();
		
		// ActiveMedal disables this animation for a medal that is not being announced, so the
		// close button does not wait on it in that case.
		if (medalAnim.enabled == true)
		{
			while (medalParent.animation.isPlaying)
				yield return null;
		}
		
		closeButton.SetActive(true);
	}
	//=========================================================
	//=================================== SetNumberData
	void SetNumberData(ref RHUI_NumberAnimation targetData, ref int numberData)
	{
		// Only fills a target that is still 0, so a nonzero target already on the component wins.
		if (targetData.targetScore == 0)
		{
			targetData.targetScore = numberData;
		}
	}
	//=========================================================
	//=================================== ActiveMedal
	TRACK_ACHIEVEMENT ActiveMedal()
	{
		PlayResult result = RHSMainManager.Instance.GetPlayResult();

		TrackPlayInfo trackInfo = RHSMainManager.Instance.selectedStageInfo.trackPlayInfo;
		
		TRACK_ACHIEVEMENT medalColor = TRACK_ACHIEVEMENT.None;
		
		medalColor = RHSMainManager.Instance.dataManager.GetTrackMedal(trackInfo.id);

		bool isNotice = RHSMainManager.Instance.dataManager.ShouldNoticeTrackMedal(trackInfo.id);

		//Activating Medal & Sound & effect & animation
		if (medalColor != TRACK_ACHIEVEMENT.None)
		{
			// medalList is indexed by the medal's enum value minus one, so a medal with value 1
			// shows medalList[0].
			int index = (int)medalColor - 1;

			Animation medalParentAnim = medalParent.GetComponent<Animation>();
			RHUI_AnimationDelay animDelay = medalParent.GetComponent<RHUI_AnimationDelay>();
			AudioSource audio = medalParent.GetComponent<AudioSource>();
			RHUI_SFXSound sfx = medalParent.GetComponent<RHUI_SFXSound>();

			// When the medal should be announced, its animation, delay, sound and effect all run
			// and dataManager is informed through CheckNoticeTrackMedal. Otherwise all four are
			// switched off and the medal appears without effects.
			if (isNotice)
			{
				medalParentAnim.enabled = true;
				animDelay.enabled = true;
				audio.enabled = true;
				sfx.enabled = true;

				RHSMainManager.Instance.dataManager.CheckNoticeTrackMedal(trackInfo.id);
			}
			else
			{
				audio.enabled = false;
				sfx.enabled = false;
				medalParentAnim.enabled = false;
				animDelay.enabled = false;
			}

			medalList[index].SetActive(true);
			
			medalNecklace.SetActive(true);
		}
		else
		{
			// Without a medal only the sound and effect are muted; the parent's animation
			// components keep their current enabled state.
			noMedal.SetActive(true);
			
			medalNecklace.SetActive(false);

			AudioSource audio = medalParent.GetComponent<AudioSource>();
			
			audio.enabled = false;

			RHUI_SFXSound sfx = medalParent.GetComponent<RHUI_SFXSound>();

			sfx.enabled = false;
		}

		return medalColor;
	}
	//=========================================================
	//=================================== SetNextScore
	void SetNextScore (TRACK_ACHIEVEMENT medalColor)
	{
		TrackPlayInfo trackInfo = RHSMainManager.Instance.selectedStageInfo.trackPlayInfo;
		
		string score = string.Empty;

		if (!nextScoreLabel.enabled)
			nextScoreLabel.enabled = true;
		
		// Each medal points to the next tier's target: Silver shows goldScore, Bronze shows
		// silverScore and no medal shows bronzeGoal. Gold has no next tier, so it shows a dash and
		// the complete mark and returns early.
		switch (medalColor)
		{
			case TRACK_ACHIEVEMENT.Gold:
				nextScoreLabel.text = "-";
				ActiveCompleteMark();
				return;
			
			case TRACK_ACHIEVEMENT.Silver:
				score = QuameZa_NumberComma.AddCommaToNumber(trackInfo.goldScore);
				break;
			
			case TRACK_ACHIEVEMENT.Bronze:
				score = QuameZa_NumberComma.AddCommaToNumber(trackInfo.silverScore);
				break;
			
			case TRACK_ACHIEVEMENT.None:
				score = QuameZa_NumberComma.AddCommaToNumber(trackInfo.bronzeGoal);
				break;
		}

		// Reached whenever the medal is not Gold; it switches the next mark on and the complete
		// mark off.
		ActiveNextMark();

		if (score != null)
			nextScoreLabel.text = score;
	}
	
	/// <summary>
	/// ActiveNextMark and ActiveCompleteMark are opposite toggles of the same pair of marks.
	/// </summary>
	void ActiveNextMark()
	{
		nextMark.SetActive(true);
		
		completeMark.SetActive(false);
	}
	
	void ActiveCompleteMark()
	{
		nextMark.SetActive(false);
		
		completeMark.SetActive(true);
	}
	//=========================================================
}
