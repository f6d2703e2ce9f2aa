/*
 * Shows one of three episodes for the current channel. It does this by toggling the episode
 * texture objects and the paired active and inactive button objects. InitState stores the chosen
 * episode in the static curEpState, which every instance shares. It then cuts each flat inspector
 * list into one run per channel. ActiveEpisode hides the first three entries of the channel's run,
 * then shows one of them: curEpState for the Default button, index 0 for Next, index 2 for Prev.
 * InitState must run before ActiveEpisode, because the per-channel arrays are only filled there.
 */
using System.Collections.Generic;
using UnityEngine;

public enum EPISODE_STATE : int
{
	Episode1 = 0,
	Episode2 = 1,
	Episode3 = 2,
	MaxValue = 3,
	Default = 4,
}


public class RHUI_Episode : MonoBehaviour
{
	//	에피소드 버튼 State
	public static EPISODE_STATE curEpState = EPISODE_STATE.Default;

	/// <summary>
	/// InitState cuts these lists into three equal runs in channel order, and each run must hold
	/// episodes 1, 2 and 3 as its first three entries.
	/// </summary>
	public List<GameObject> episodeWholeList;
	public List<GameObject> activeButtonWholeList;
	public List<GameObject> inactiveButtonWholeList;

	//	[0][0] : TAEWON의 Episode1 texture Obj
	//	[0][1] : TAEWON의 Episode2 texture Obj
	//	[0][2] : TAEWON의 Episode3 texture Obj
	//	[1][0] : EMILY의 Episode1 texture Obj
	//	[1][1] : EMILY의 Episode2 texture Obj
	//	[1][2] : EMILY의 Episode3 texture Obj
	//	episodeWholeList를 채널에 따른 리스트로 나눔.
	private List<GameObject>[] episodeChangeTargetList = new List<GameObject>[3];
	private List<GameObject>[] activeButtonList = new List<GameObject>[3];
	private List<GameObject>[] inactiveButtonList = new List<GameObject>[3];

	#region  PUBLIC METHOD
	public static void CopyEpisodeState(EPISODE_STATE[] destEP, EPISODE_STATE[] sourceEP)
	{
		sourceEP.CopyTo(destEP, 0);
	}

	/// <summary>
	/// curEpState is set before the lists are split. Calling this again rebuilds every run from the
	/// current inspector lists.
	/// </summary>
	public void InitState(EPISODE_STATE ep)
	{
		curEpState = ep;

		CategorizeObjectListFromChannel(ref episodeWholeList, ref episodeChangeTargetList);
		CategorizeObjectListFromChannel(ref activeButtonWholeList, ref activeButtonList);
		CategorizeObjectListFromChannel(ref inactiveButtonWholeList, ref inactiveButtonList);
	}

	//	episode state에 따라 episode text를 활성화, 비활성화.
	public void ActiveEpisode(USER_SELCTED_CHARCTER curChannel, CHARACTER_SELECT_BUTTON button = CHARACTER_SELECT_BUTTON.Default)
	{
		SetActiveEpisode(curChannel, button);
		SetActiveEpisodeButtons(curChannel, button);
	}
	#endregion  // PUBLIC METHOD


	#region  PRIVATE METHOD
	//	player state : episode button을 눌렀을 때 해당 button의 state를 변경함.
	public void SetEpisodeState(EPISODE_STATE targetEpisode, RHUI_ChannelSelect channelSelector)
	{
		curEpState = targetEpisode;
	}

	//	player state : episode button을 눌렀을 때 해당 button의 state를 변경함.
	public void SetEpisodeState(CHARACTER_SELECT_BUTTON button, RHUI_ChannelSelect channelSelector)
	{
		// Next jumps to the first episode and Prev to the third. Any other button leaves
		// curEpState unchanged.
		if (button == CHARACTER_SELECT_BUTTON.Next)
		{
			curEpState = EPISODE_STATE.Episode1;
		}
		else if (button == CHARACTER_SELECT_BUTTON.Prev)
		{
			curEpState = EPISODE_STATE.Episode3;
		}
	}

	/// <summary>
	/// Each run holds Count / 3 consecutive objects. For example, 9 objects give a divider of 3, so
	/// indices 0-2, 3-5 and 6-8 become runs 0, 1 and 2. The count must be a non-zero multiple of
	/// three. Fewer than three makes the divider 0, and a remainder would start a fourth run past
	/// the array.
	/// </summary>
	private void CategorizeObjectListFromChannel(ref List<GameObject> wholeList, ref List<GameObject>[] targetList)
	{
		if (wholeList.Count == 0)
		{
			return;
		}
		int channel = 0;
		int arrayKey = 0;
		int curKey = 0;

		int divider = wholeList.Count / 3;
		foreach (GameObject g in wholeList)
		{
			if (channel % divider == 0)
			{
				curKey = arrayKey;
				targetList[arrayKey] = new List<GameObject>(divider);
				arrayKey++;
			}
			targetList[curKey].Add(g);
			channel++;
		}
	}

	private void SetActiveEpisode(USER_SELCTED_CHARCTER currentChannel, CHARACTER_SELECT_BUTTON button)
	{
		if (episodeWholeList.Count == 0)
		{
			return;
		}
		if (currentChannel != USER_SELCTED_CHARCTER.Default)
		{
			// The channel value indexes the three runs, so it must be 0, 1 or 2.
			int channel = (int)currentChannel;

			//	시즌 하나당 3개의 button이 있으므로, [3]의 상태로만 false
			for (int episodeCount = 0; episodeCount < 3; episodeCount++)
			{
				episodeChangeTargetList[channel][episodeCount].SetActive(false);
			}

			switch (button)
			{
				case CHARACTER_SELECT_BUTTON.Default:
				// curEpState must already be 0-2 here. Its starting value Default (4) lies past
				// the third entry.
				episodeChangeTargetList[channel][(int)curEpState].SetActive(true);
				break;
				case CHARACTER_SELECT_BUTTON.Next:
				episodeChangeTargetList[channel][0].SetActive(true);
				break;
				case CHARACTER_SELECT_BUTTON.Prev:
				episodeChangeTargetList[channel][2].SetActive(true);
				break;
			}
		}
	}

	private void SetActiveEpisodeButtons(USER_SELCTED_CHARCTER curChannel, CHARACTER_SELECT_BUTTON button)
	{
		if (activeButtonWholeList.Count == 0 || inactiveButtonWholeList.Count == 0)
		{
			return;
		}
		if (curChannel != USER_SELCTED_CHARCTER.Default)
		{
			int channel = (int)curChannel;
			int ep = (int)curEpState;
			// The buttons follow the same rule as the textures: all three show their inactive
			// object, then the chosen index swaps to its active object.
			for (int count = 0; count < 3; count++)
			{
				inactiveButtonList[channel][count].SetActive(true);
				activeButtonList[channel][count].SetActive(false);
			}
			switch (button)
			{
				case CHARACTER_SELECT_BUTTON.Default:
				activeButtonList[channel][ep].SetActive(true);
				inactiveButtonList[channel][ep].SetActive(false);
				break;
				case CHARACTER_SELECT_BUTTON.Next:
				ep = 0;
				activeButtonList[channel][ep].SetActive(true);
				inactiveButtonList[channel][ep].SetActive(false);
				break;
				case CHARACTER_SELECT_BUTTON.Prev:
				ep = 2;
				activeButtonList[channel][ep].SetActive(true);
				inactiveButtonList[channel][ep].SetActive(false);
				break;
			}
		}
	}

	#endregion  // PRIVATE METHOD
}
