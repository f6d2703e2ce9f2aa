/*
 * Builds the story result screen. Awake loads the play result into seven number animations and
 * starts them. Start fills the achievement rows, then starts a coroutine that waits until the
 * number animations complete and the star animations stop before showing the close button. Stars
 * for achievements not yet displayed keep their animation, delay, sound and effect components on,
 * while stars for achievements displayed earlier appear without them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHUI_ResultStory : MonoBehaviour 
{
	public RHUI_NumberAnimation scoreAnim;
	
	public RHUI_NumberAnimation maxComboAnim;
	
	public RHUI_NumberAnimation perfectAnim;
	
	public RHUI_NumberAnimation greatAnim;
	
	public RHUI_NumberAnimation goodAnim;
	
	public RHUI_NumberAnimation badAnim;
	
	public RHUI_NumberAnimation missAnim;



	public List<UILabel> achievementLabel;

	public List<GameObject> starMark;
	
	public GameObject closeButton;

	
	//=================================== Awake
	void Awake()
	{
		PlayResult result = RHSMainManager.Instance.GetPlayResult();
		
		// Targets must be set before Init so each animation counts toward the play's value.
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
		// Stars are configured before the wait starts, so the coroutine checks each star's
		// animation in its final on or off state.
		SetAchievmentAnimation();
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
		
		foreach (var obj in starMark)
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
		// Writes the value only while the target is still 0, keeping any nonzero target already on
		// the component.
		if (targetData.targetScore == 0)
		{
			targetData.targetScore = numberData;
		}
	}
	//=========================================================
	//=================================== SetAchievmentAnimation
	void SetAchievmentAnimation()
	{
		// achievementLabel and starMark need at least as many entries as this list; index i pairs
		// row i with achievement i.
		List<AchievementInfo> achevements = RHSMainManager.Instance.GetStoryAchievementInfo();
		
		for (int i = 0; i < achevements.Count; i++)
		{
			AchievementInfo info = achevements[i];
			
			achievementLabel[i].text = info.title;
			
			// Unearned achievements keep their title but show no star.
			if (!achevements[i].earned)
			{
				starMark[i].SetActive(false);
			}
			else
			{
				Animation starAnim = starMark[i].GetComponent<Animation>();
				RHUI_AnimationDelay animDelay = starMark[i].GetComponent<RHUI_AnimationDelay>();
				AudioSource audio = starMark[i].GetComponent<AudioSource>();
				RHUI_SFXSound sfx = starMark[i].GetComponent<RHUI_SFXSound>();

				// notDisplayed marks an achievement not shown before, so its star plays its
				// animation and sound; otherwise the star appears still and silent.
				if (info.notDisplayed)
				{
					starAnim.enabled = true;
					animDelay.enabled = true;
					audio.enabled = true;
					sfx.enabled = true;
				}
				else
				{
					starAnim.enabled = false;
					animDelay.enabled = false;
					audio.enabled = false;
					sfx.enabled = false;
				}

				starMark[i].SetActive(true);
			}
		}
	}
	//=========================================================
}
