/*
 * Drives one story stage tile. When enabled, it waits until the main manager reports the UI
 * manager loaded, then reads whether this stage is open. From that lock state it sets the
 * background, lock mark, empty star mark, achievement stars and stage animation. Stars for
 * achievements already displayed appear without animation, while newly earned ones are activated
 * so their animation plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHUI_Stage : MonoBehaviour 
{
	public int episodeNumber;
	
	public int stageNumber;
	
	[HideInInspector]
	public int achievementStarScore;

	public GameObject lockMark;
	
	public Animation stageAnimation;

	public GameObject emptyStarMark;

	public List< GameObject > starMark;

	public List< GameObject > stageBackgroungList;

	public List < Animation > starAnimationList;

	[HideInInspector]
	public STAGE_LOCK_STATE lockState;

	/// <summary>
	/// Lock and UnLock have the values 0 and 1, which match the bool-to-int conversion in OpenStage
	/// and the index into stageBackgroungList.
	/// </summary>
	public enum STAGE_LOCK_STATE
	{
		Lock,
		UnLock,
		
		MaxValue,
		Default, 
	}
	
	//=================================== OnEnable
	void OnEnable()
	{
		StartCoroutine( EnableStage() );
	}
	//=========================================================
	//=================================== EnableStage
	IEnumerator EnableStage()
	{
		// The check repeats once per frame, so the stage stays untouched until the manager data is
		// ready.
		while (!RHSMainManager.Instance.uiManagerLoaded)
			yield return null;
		
		OpenStage();
	}
	//=========================================================
	//=================================== OpenStage
	void OpenStage()
	{	
		// The channel is passed as its enum value plus one, so value 0 is sent as 1.
		bool isAlreadyOpend = RHSMainManager.Instance.GetStoryStageEnabled
									(
										((int)RHUI_ChannelSelect.CurrentChannel) + 1,
									 	episodeNumber,
									 	stageNumber
									 );
		
		// false becomes 0 (Lock) and true becomes 1 (UnLock).
		lockState = ( STAGE_LOCK_STATE )System.Convert.ToInt32( isAlreadyOpend );
		
		ActiveStage();
	}
	//=========================================================
	//=================================== ActiveStage
	void ActiveStage()
	{
		ActiveStageBackground();
		ActiveEmptyStartMark();
		ActiveLockMark();
		ActiveStarAnimation();
		ActiveStageAnimation();
	}
	//=========================================================
	//=================================== ActiveStageBackground
	void ActiveStageBackground()
	{
		foreach(var obj in stageBackgroungList)
		{
			obj.SetActive(false);
		}
		
		stageBackgroungList[ ( int )lockState ].SetActive(true);
	}
	//=========================================================
	//=================================== ActiveLockMark
	void ActiveLockMark()
	{
		// Converts back: Lock gives false, so the lock mark shows; UnLock gives true and hides it.
		bool isOpened = System.Convert.ToBoolean((int)lockState);
		
		lockMark.SetActive(!isOpened);
	}
	//=========================================================
	//=================================== ActiveEmptyStartMark
	void ActiveEmptyStartMark()
	{
		// The empty star mark follows the opposite rule to the lock mark.
		bool isOpened = System.Convert.ToBoolean((int)lockState);
		
		emptyStarMark.SetActive(isOpened);
	}
	//=========================================================
	//=================================== ActiveStarAnimation
	void ActiveStarAnimation()
	{
		if (lockState == STAGE_LOCK_STATE.UnLock)
		{
			foreach(var obj in starMark)
			{
				obj.SetActive(false);
			}
			
			int displayedCount = 0;
			
			USER_SELCTED_CHARCTER currentSelectedChannel = RHUI_ChannelSelect.CurrentChannel;
			EPISODE_STATE curEpState = RHUI_Episode.curEpState;

			StoryPlayListInfo storyData = RHSMainManager.Instance.GetStoryArchivementCount((int)currentSelectedChannel + 1, (int)curEpState + 1, stageNumber, true);
			
			// Unseen achievements are reported through CheckStoryAchievementInfo on each opening,
			// after the counts have been read into storyData.
			if( storyData.notDisplayedCount != 0 )
			{
				RHSMainManager.Instance.CheckStoryAchievementInfo((int)currentSelectedChannel + 1, (int)curEpState + 1, stageNumber );
			}
			
			// starMark and starAnimationList need at least achievementCount entries.
			for ( int i=0; i < storyData.achievementCount; i++ ) 
			{
				// 이미 notDisplayed가 0이었었음.	// 모두 noti 확인 완료된 상태.
				if( storyData.notDisplayedCount == 0 )
				{
					SetOffStarAnimation( starAnimationList[i], starMark[i] );
				}
				else if( storyData.notDisplayedCount > 0 )
				{
					// Stars before the first unseen one are static. With 3 achievements and 1
					// unseen, displayedCount is 2, so stars 0 and 1 are set still and star 2 is
					// activated to animate.
					displayedCount = storyData.achievementCount - storyData.notDisplayedCount;
					if( displayedCount < 0 )	displayedCount = 0;
					
					// 이번에 획득한 것 부터 애니 시작.
					if( displayedCount <= i )	// 이번에 새로 획득한 트로피부터 애니메이션 되야해서.
					{
						starMark[i].SetActive(true);
					}
					else
					{
						SetOffStarAnimation( starAnimationList[i], starMark[i] );
					}
				}
			}
		}
		else if (lockState == STAGE_LOCK_STATE.Lock)
		{
			// A locked stage shows no stars.
			foreach(var obj in starMark)
			{
				obj.SetActive(false);
			}
		}
	}
	//=========================================================
	//=================================== ActiveStageAnimation
	void ActiveStageAnimation()
	{
		if (lockState == STAGE_LOCK_STATE.UnLock)
		{		
			stageAnimation.enabled = true;
		}
		else if (lockState == STAGE_LOCK_STATE.Lock)
		{
			stageAnimation.enabled = false;
		}

		// The delay component follows the stage animation's enabled state.
		RHUI_AnimationDelay delay = stageAnimation.gameObject.GetComponent< RHUI_AnimationDelay >();

		delay.enabled = stageAnimation.enabled;
	}
	//=========================================================
	//=================================== SetLockState
	void SetLockState(STAGE_LOCK_STATE state)
	{
		lockState = state;
	}
	//=========================================================
	//=================================== SetOffStarAnimation
	void SetOffStarAnimation(Animation starAnim, GameObject starMark)
	{
		// Shows a star at rest: the animation and every delay component on it are disabled, the
		// scale is set directly to (1, 1, 0), and the star is activated.
		starAnim.enabled = false;
		starAnim.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		
		RHUI_AnimationDelay[] delayedScripts = starAnim.GetComponents<RHUI_AnimationDelay>();
		
		foreach(RHUI_AnimationDelay delayScript in delayedScripts)
		{
			delayScript.enabled = false;
		}
		
		starMark.SetActive(true);
	}
	//=========================================================
}
