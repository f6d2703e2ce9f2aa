/*
 * Runs the lobby. Start copies saved choices from RHUI_UIData into each mode handler, then shows
 * the result screen when returning from a game or otherwise opens the saved mode. Mode buttons go
 * through SwitchMode, which records the new mode and calls OpenMode to swap the button sets and
 * open that mode's handler. GoGamePlay starts a stage for the current mode from the popups' static
 * selections, and CloseResult leaves the result screen and reopens the current mode. IsGamePlay is
 * static, so other code can read it without holding a reference to this manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_UIManager : MonoBehaviour 
{
	public static bool IsGamePlay;

	public RHUI_GameModeHandler gameModeHandler;
	public RHUI_ParentButtonSwitch parentButtonSwitch;
	public List<RHUI_ModeButtonActive> modeButtonList;

	public RHUI_StroyModeHandler storyModeHandler;
	public RHUI_TrackPlayHandler trackPlayHandler;
	public RHUI_RandomPlayHandler randomPlayHandler;
	public RHUI_JukeBoxHandler jukeBoxHandler;
	public RHUI_ResultHandler resultHandler;
	public RHUI_MessagePopup messagePopup;

	private UI_SCENE_STATE currentState;

	//=================================== Start
	private void Start()
	{
		RHSMainManager mainMgr = RHSMainManager.Instance;
		RHUI_UIData uiData = RHUI_UIData.Instance;

		// A main state of RESULT means the lobby was loaded after a finished game.
		IsGamePlay = (mainMgr.mainState == MAIN_STATE.RESULT);
		currentState = uiData.sceneState;

		storyModeHandler.InitState(uiData.storyChannel, uiData.storyEpisode);
		trackPlayHandler.SetSelectedCharacter(uiData.trackCharacter);
		randomPlayHandler.SetSelectedCharacter(uiData.randomCharacter);
		jukeBoxHandler.playingMusciID = uiData.jukeboxSongID;

		// Both button sets are set up before either the result or the mode screen is opened.
		gameModeHandler.InitButtonsStatelist(currentState);
		SetModeButtons(currentState);
		if (IsGamePlay)
			resultHandler.ActiveResultScreen(mainMgr.selectedStageInfo.sceneState);
		else
			OpenMode(currentState, currentState);

		// This flag is set last, after every handler has been given its state.
		mainMgr.uiManagerLoaded = true;
	}
	//=========================================================
	//=================================== OnGameModeButton
	private void OnGameModeButton1()
	{
		// Each button passes its own index; SetButtonStateList turns the current mode and that
		// index into the mode to open.
		SwitchMode(gameModeHandler.SetButtonStateList(currentState, 0));
	}

	private void OnGameModeButton2()
	{
		SwitchMode(gameModeHandler.SetButtonStateList(currentState, 1));
	}

	private void OnGameModeButton3()
	{
		SwitchMode(gameModeHandler.SetButtonStateList(currentState, 2));
	}
	//=========================================================
	//=================================== SwitchMode
	private void SwitchMode(UI_SCENE_STATE nextState)
	{
		UI_SCENE_STATE prevState = currentState;
		currentState = nextState;
		// Saving the mode here makes the next lobby load reopen it.
		RHUI_UIData.Instance.sceneState = nextState;

		OpenMode(currentState, prevState);
	}
	//=========================================================
	//=================================== OpenMode
	private void OpenMode(UI_SCENE_STATE state, UI_SCENE_STATE prevState)
	{
		parentButtonSwitch.ActiveButtonParent(state, prevState);
		SetModeButtons(state);

		// Only story, track and random play have an open step; any other mode changes just the
		// buttons and the popup.
		switch (state)
		{
			case UI_SCENE_STATE.Episode:
				storyModeHandler.OpenStoryMode();
				break;
			case UI_SCENE_STATE.TrackPlay:
				trackPlayHandler.OpenTrackPlay();
				break;
			case UI_SCENE_STATE.RandomPlay:
				randomPlayHandler.OpenRandomPlay();
				break;
		}

		messagePopup.SendMessage("ActivePopup");
	}
	//=========================================================
	//=================================== SetModeButtons
	//	the buttons hold the other modes in order
	private void SetModeButtons(UI_SCENE_STATE state)
	{
		int button = 0;
		// There is one more mode than buttons, and the current mode is skipped. With three buttons
		// and state 1, modes 0, 2 and 3 go to buttons 0, 1 and 2. A state beyond the button count
		// would push the button index past the list's end.
		for (int mode = 0; mode < modeButtonList.Count + 1; mode++)
		{
			if (mode == (int)state)
				continue;
			modeButtonList[button].modeButtonState = (UI_SCENE_STATE)mode;
			// Turning the button off and back on reruns its disable and enable handlers, so it
			// refreshes for its new mode.
			modeButtonList[button].gameObject.SetActive(false);
			modeButtonList[button].gameObject.SetActive(true);
			button++;
		}
	}
	//=========================================================
	//=================================== GoGamePlay
	private void GoGamePlay()
	{
		RHSMainManager mainMgr = RHSMainManager.Instance;
		RHUI_UIData uiData = RHUI_UIData.Instance;

		IsGamePlay = true;

		switch (currentState)
		{
			case UI_SCENE_STATE.Episode:
				// Channel, episode and stage selections are 0-based, while StartStoryStage takes
				// 1-based numbers.
				mainMgr.StartStoryStage((int)RHUI_ChannelSelect.CurrentChannel + 1, (int)RHUI_Episode.curEpState + 1, RHUI_StageSelectPopup.stageNumer + 1);
				break;
			case UI_SCENE_STATE.TrackPlay:
				// The character and song are saved so the track screen can restore them after the
				// game.
				uiData.SaveTrackPlay(uiData.trackCharacter, RHUI_TrackPlayPopup.musicID);
				mainMgr.StartTrackPlay((CHARACTER)uiData.trackCharacter, RHUI_TrackPlayPopup.musicID);
				break;
			case UI_SCENE_STATE.RandomPlay:
				mainMgr.StartRandomStage((CHARACTER)uiData.randomCharacter, RHUI_RandomPlayPopup.difficulty);
				break;
		}
	}
	//=========================================================
	//=================================== CloseResult
	private void CloseResult()
	{
		IsGamePlay = false;
		RHSMainManager.Instance.mainState = MAIN_STATE.LOBBY;

		// Every result screen is hidden before the current mode reopens.
		foreach (GameObject screen in resultHandler.resultScreenList)
			screen.SetActive(false);

		OpenMode(currentState, currentState);
	}
	//=========================================================
}
