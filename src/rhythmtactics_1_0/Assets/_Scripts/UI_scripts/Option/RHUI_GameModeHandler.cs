/*
 * Keeps a static list of the three game-mode states shown on the mode buttons, which excludes the
 * current mode. InitButtonsStatelist rebuilds the list from the first four UI_SCENE_STATE values,
 * skipping the current one, so currentState must be one of those four. For example, current value
 * 1 gives [0, 2, 3].
 */
using System.Collections.Generic;
using UnityEngine;


public class RHUI_GameModeHandler : MonoBehaviour 
{
	const int MAX_GAME_MODE_CNT = 4;

	//	판을 재구성함
	private static List<UI_SCENE_STATE> modeButtonStateList = new List<UI_SCENE_STATE>()
	{
		UI_SCENE_STATE.TrackPlay,
		UI_SCENE_STATE.RandomPlay,
		UI_SCENE_STATE.JukeBox,
	};
	
	public void InitButtonsStatelist(UI_SCENE_STATE currentState)
	{
		List<UI_SCENE_STATE> list = new List<UI_SCENE_STATE>(modeButtonStateList.Count);

		//	판을 재구성
		for (int count = 0; count < MAX_GAME_MODE_CNT; count++)
		{
			if (count == (int)currentState)
			{
				continue;
			}
			list.Add((UI_SCENE_STATE)count);
		}
		for (int count = 0; count < list.Count; count++)
		{
			modeButtonStateList[count] = list[count];
		}
		
	}
	
	/// <summary>
	/// Example: the list is [0, 2, 3], the current state is 1 and button 2 is pressed. The future
	/// state 3 is replaced by 1, the sort gives [0, 1, 2], and 3 is returned. An out-of-range
	/// button yields MaxValue, which changes nothing.
	/// </summary>
	public UI_SCENE_STATE SetButtonStateList(UI_SCENE_STATE currentState, int buttonNumber)
	{
		//	다음 스테이트를 찾아서
		UI_SCENE_STATE futureState = GetState(buttonNumber);
		
		//	다음 버튼 리스트의 위치에 현재 버튼을 넣어줌.
		for (int count = 0; count < modeButtonStateList.Count; count++)
		{
			if (modeButtonStateList[count] == futureState)
			{
				modeButtonStateList[count] = currentState;
				break;
			}
		}

		//	리스트 정렬
		modeButtonStateList.Sort();
		
		return futureState;
	}

	//	Get GameMode State at buttonNumber in UI
	private UI_SCENE_STATE GetState(int buttonNumber)
	{
		if (buttonNumber >= modeButtonStateList.Count)
		{
			return UI_SCENE_STATE.MaxValue;
		}
		return modeButtonStateList[buttonNumber];
	}
}
