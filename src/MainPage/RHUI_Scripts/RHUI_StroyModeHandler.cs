/*
 * Coordinates story-mode navigation between the channel selector, episode view, on-air mark, stage
 * buttons and stage popup. Channel and episode changes update those views in a fixed order, record
 * the shown pair in pushedChannel and pushedEP, refresh which stage buttons are open, and save the
 * current channel and episode through RHUI_UIData. The stage popup methods pass the current
 * episode with a fixed stage, and InitState seeds both views and the recorded pair.
 */
using UnityEngine;

public class RHUI_StroyModeHandler : MonoBehaviour 
{
	public RHUI_ChannelSelect channel;
	
	public RHUI_Episode episode;
	
	public RHUI_OnAir onAir;
	
	public RHUI_StageButton stageButtonControl;
	
	public RHUI_StageSelectPopup stagePopup;
	
	private enum STORY_POPUP
	{
		Stage,
	}
	
	/// <summary>
	/// pushedChannel and pushedEP hold the last channel and episode shown, so OpenEpisode can skip
	/// a repeated press.
	/// </summary>
	private USER_SELCTED_CHARCTER pushedChannel = USER_SELCTED_CHARCTER.Default;
	
	private EPISODE_STATE pushedEP = EPISODE_STATE.Default;

	
	//=================================== GoNextChannel
	private void GoNextChannel()
	{
		// Like the other private handlers here, this can be invoked by name through SendMessage,
		// which reaches private methods.
		OpenChannel(CHARACTER_SELECT_BUTTON.Next);
	}
	//=========================================================
	//=================================== GoPrevChannel
	private void GoPrevChannel()
	{
		OpenChannel(CHARACTER_SELECT_BUTTON.Prev);
	}
	//=========================================================
	//=================================== GoEpisode1
	private void GoEpisode1()
	{
		OpenEpisode(EPISODE_STATE.Episode1);
	}
	//=========================================================
	//=================================== GoEpisode2
	private void GoEpisode2()
	{
		OpenEpisode(EPISODE_STATE.Episode2);
	}
	//=========================================================
	//=================================== GoEpisode3
	private void GoEpisode3()
	{
		OpenEpisode(EPISODE_STATE.Episode3);
	}
	//=========================================================
	//=================================== OpenStagePopup1
	void OpenStagePopup1()
	{
		// Each popup opener reads the episode from RHUI_Episode at click time, so it follows the
		// latest episode change.
		EPISODE_STATE epState = RHUI_Episode.curEpState;
			
		stagePopup.SetPopupInfo(epState, STAGE_STATE.Stage1);
	}
	//=========================================================
	//=================================== OpenStagePopup2
	void OpenStagePopup2()
	{
		EPISODE_STATE epState = RHUI_Episode.curEpState;
		stagePopup.SetPopupInfo(epState, STAGE_STATE.Stage2);
	}
	//=========================================================
	//=================================== OpenStagePopup3
	void OpenStagePopup3()
	{
		EPISODE_STATE epState = RHUI_Episode.curEpState;
			
		stagePopup.SetPopupInfo(epState, STAGE_STATE.Stage3);
	}
	//=========================================================
	//=================================== OpenStagePopup4
	void OpenStagePopup4()
	{
		EPISODE_STATE epState = RHUI_Episode.curEpState;
			
		stagePopup.SetPopupInfo(epState, STAGE_STATE.Stage4);
	}
	//=========================================================
	//=================================== OpenStagePopup5
	void OpenStagePopup5()
	{
		EPISODE_STATE epState = RHUI_Episode.curEpState;
		stagePopup.SetPopupInfo(epState, STAGE_STATE.Stage5);
	}
	//=========================================================
	//=================================== InitState
	public void InitState(USER_SELCTED_CHARCTER channel, EPISODE_STATE ep)
	{
		// Both views are set and the pair is recorded, so a later OpenEpisode for the same channel
		// and episode is ignored.
		this.channel.InitState(channel);
		episode.InitState(ep);
		
		pushedChannel = channel;
		pushedEP = ep;
	}
	//=========================================================
	//=================================== OpenStoryMode
	public void OpenStoryMode()
	{	
		channel.ActiveChannel();
		// OpenStoryMode changes no state; it only redraws the channel and episode from the current
		// static values.
		episode.ActiveEpisode(RHUI_ChannelSelect.CurrentChannel, CHARACTER_SELECT_BUTTON.Default);
	}
	//=========================================================
	//=================================== SaveStoryModeState
	public void SaveStoryModeState()
	{	
		RHUI_UIData.Instance.SaveStoryMode(RHUI_ChannelSelect.CurrentChannel, RHUI_Episode.curEpState);
	}
	//=========================================================
	//=================================== OpenChannel
	void OpenChannel(CHARACTER_SELECT_BUTTON button)
	{	
		// The channel must change first, because SetEpisodeState receives the channel selector and
		// ActiveEpisode reads RHUI_ChannelSelect.CurrentChannel, so both see the new channel.
		channel.SetChannelState(button);
		channel.ActiveChannel();

		episode.SetEpisodeState( button, channel);
		episode.ActiveEpisode( RHUI_ChannelSelect.CurrentChannel, button );
		
		// Channel changes use the entrance variant of the on-air mark, while OpenEpisode uses the
		// idle one.
		onAir.ActiveMarkWithEntrance(RHUI_Episode.curEpState);

		// Recorded from the static state after the episode view has updated it, not from the
		// button.
		pushedChannel = RHUI_ChannelSelect.CurrentChannel;
		pushedEP = RHUI_Episode.curEpState;
		
		stageButtonControl.OpenButton();

		SaveStoryModeState();
	}
	//=========================================================
	//=================================== OpenEpisode
	void OpenEpisode(EPISODE_STATE targetState)
	{
		// Pressing the episode already shown for the current channel does nothing, not even a
		// save.
		if (pushedChannel == RHUI_ChannelSelect.CurrentChannel && targetState == pushedEP)
			return;
		
		pushedChannel = RHUI_ChannelSelect.CurrentChannel;
		pushedEP = targetState;

		// Unlike OpenChannel, this leaves the channel selector alone and changes only the episode.
		episode.SetEpisodeState(targetState , channel);
		episode.ActiveEpisode(RHUI_ChannelSelect.CurrentChannel, CHARACTER_SELECT_BUTTON.Default);

		onAir.ActiveMarkWidhIdle(targetState);
		
		stageButtonControl.OpenButton();

		SaveStoryModeState();
	}
	//=========================================================
}
