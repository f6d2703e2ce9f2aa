/*
 * Holds the lobby choices that must outlive a scene load, in a singleton created on first access:
 * the current mode, the story channel and episode, each mode's character, and the last track and
 * jukebox songs. First access sets the defaults; the UI manager reads these values on Start and
 * writes them when the player switches mode or starts a track.
 */
using UnityEngine;

public class RHUI_UIData 
{
	private static RHUI_UIData instance;

	public static RHUI_UIData Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new RHUI_UIData();
				// A new instance is reset before it is returned, so callers never see unset
				// fields.
				instance.InitState();
			}
			return instance;
		}
	}

	public UI_SCENE_STATE sceneState;

	public USER_SELCTED_CHARCTER storyChannel;
	public EPISODE_STATE storyEpisode;

	public USER_SELCTED_CHARCTER trackCharacter;
	public string trackSongID;

	public USER_SELCTED_CHARCTER randomCharacter;

	public string jukeboxSongID;

	//=================================== InitState
	public void InitState()
	{
		sceneState = UI_SCENE_STATE.Episode;
		storyChannel = USER_SELCTED_CHARCTER.Ann;
		storyEpisode = EPISODE_STATE.Episode1;
		trackCharacter = USER_SELCTED_CHARCTER.Ann;
		trackSongID = string.Empty;
		randomCharacter = USER_SELCTED_CHARCTER.Ann;
		jukeboxSongID = string.Empty;
	}
	//=========================================================
	//=================================== SaveStoryMode
	public void SaveStoryMode(USER_SELCTED_CHARCTER channel, EPISODE_STATE episode)
	{
		storyChannel = channel;
		storyEpisode = episode;
	}
	//=========================================================
	//=================================== SaveTrackPlay
	public void SaveTrackPlay(USER_SELCTED_CHARCTER character, string songID)
	{
		trackCharacter = character;
		// A null or empty song ID keeps the previously saved track song; only the character is
		// updated.
		if (!string.IsNullOrEmpty(songID))
			trackSongID = songID;
	}
	//=========================================================
	//=================================== SaveRandomPlay
	public void SaveRandomPlay(USER_SELCTED_CHARCTER character)
	{
		randomCharacter = character;
	}
	//=========================================================
	//=================================== SaveJukebox
	public void SaveJukebox(string songID)
	{
		// Unlike SaveTrackPlay, an empty ID is stored too.
		jukeboxSongID = songID;
	}
	//=========================================================
}
