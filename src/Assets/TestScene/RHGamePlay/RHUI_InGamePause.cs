/*
 * Pause handlers called by message name. OnPause stops game time, pauses the music and shows the
 * pause screen, and OnFinish2 undoes these in reverse order; restart and exit go through the main
 * manager.
 */
using UnityEngine;

public class RHUI_InGamePause : MonoBehaviour
{
	public RHUI_PauseScreen pauseScreen;
	public CAudio audioMgr;

	//=================================== OnPause
	void OnPause()
	{
		// A time scale of 0 halts time-scaled motion, but Update still runs.
		Time.timeScale = 0f;
		audioMgr.musicAudioSource.Pause();
		pauseScreen.EnabledPauseScreen(true);
	}
	//=========================================================
	//=================================== OnFinish2
	void OnFinish2()
	{
		pauseScreen.EnabledPauseScreen(false);
		audioMgr.musicAudioSource.UnPause();
		Time.timeScale = 1f;
	}
	//=========================================================
	//=================================== OnRestart
	void OnRestart()
	{
		RHSMainManager.Instance.RestartStage();
	}
	//=========================================================
	//=================================== OnExit
	void OnExit()
	{
		RHSMainManager.Instance.GoLobby();
	}
	//=========================================================
}
