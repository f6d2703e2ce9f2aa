/*
 * Builds the random-play result screen. Awake loads the play result into seven number animations,
 * starts them, and fills the top-five ranking with scores and portraits, highlighting the row that
 * matches this play. OnEnable runs after Awake and starts a coroutine that waits frame by frame
 * until the number animations report completion and the highlight animations stop, then reveals
 * the close button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHUI_ResultRandomPlay : MonoBehaviour 
{
	public RHUI_NumberAnimation scoreAnim;
		
	public RHUI_NumberAnimation maxComboAnim;

	public RHUI_NumberAnimation perfectAnim;
	
	public RHUI_NumberAnimation greatAnim;
	
	public RHUI_NumberAnimation goodAnim;
	
	public RHUI_NumberAnimation badAnim;
	
	public RHUI_NumberAnimation missAnim;


	public List<GameObject> highlightList;
	
	public List<UILabel> rankScoreLabel;
	
	public List<UILabel> rankLabel;
	
	public List<RHUI_ResultRandomPortrait> rankPortraitList;
	
	public GameObject closeButton;

	
	//=================================== Awake
	void Awake()
	{
		// Highlights start hidden; SetTop5Score turns on at most one of them.
		foreach(var obj in highlightList)
		{
			obj.SetActive(false);
		}
		
		PlayResult result = RHSMainManager.Instance.GetPlayResult();
		
		// Targets are set before the Init calls below, so each animation starts out knowing its
		// final value.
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

		SetTop5Score();
	}
	//=========================================================
	//=================================== OnEnable
	void OnEnable()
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
		
		foreach (var obj in highlightList)
		{
			while (obj.animation.isPlaying)
				yield return null;
		}
		
		closeButton.SetActive(true);
	}
	//=========================================================
	//=================================== SetNumberData
	void SetNumberData(ref RHUI_NumberAnimation targetData, ref int numberData)
	{
		// Copies the value only when the animation's target is still 0, so a nonzero target
		// already on the component is kept.
		if (targetData.targetScore == 0)
		{
			targetData.targetScore = numberData;
		}
	}
	//=========================================================
	//=================================== SetTop5Score
	void SetTop5Score()
	{
		LEVEL_OF_DIFFICULTY randomLevel = RHSMainManager.Instance.selectedStageInfo.randomLevel;
		PlayResult result = RHSMainManager.Instance.GetPlayResult();
		
		List<BestScoreInfo> scoreList = RHSMainManager.Instance.dataManager.GetRandomBestScores(randomLevel);
		
		// rankScoreLabel and rankPortraitList need at least scoreList.Count entries; rows beyond
		// the returned list are not touched.
		for (int i = 0; i < scoreList.Count; i++)
		{
			string comma = QuameZa_NumberComma.AddCommaToNumber(scoreList[i].score);
			
			rankScoreLabel[i].text = comma;

			rankPortraitList[i].ActivePortrait(scoreList[i].character);
		}
		
		for (int i = 0; i < scoreList.Count; i++)
		{
			// The first row whose score equals this play's score is highlighted and the search
			// stops, so a tie marks the higher row. With scores 9000, 7500, 7500 and a result of
			// 7500, only index 1 lights up.
			if (result.score == scoreList[i].score)
			{
				rankScoreLabel[i].color = Color.white;
				
				rankLabel[i].color = Color.white;
				
				highlightList[i].SetActive(true);
				break;
			}
		}
	}
	//=========================================================
}
