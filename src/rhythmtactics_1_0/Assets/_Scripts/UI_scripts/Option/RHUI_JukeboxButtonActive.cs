/*
 * Toggles between the play and pause button objects. buttonList index 0 is play and index 1 is
 * pause, so the list needs at least two entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class RHUI_JukeboxButtonActive : MonoBehaviour 
{
	private enum JUKEBOX_BUTTON
	{
		Play = 0,
		Paues,
		MaxValue,
		Default

	}

	public List<GameObject> buttonList;

	public void ActivePlayButton()
	{
		buttonList[(int)JUKEBOX_BUTTON.Play].SetActive(true);
		buttonList[(int)JUKEBOX_BUTTON.Paues].SetActive(false);

	}

	public void ActivePauseButoon()
	{
		buttonList[(int)JUKEBOX_BUTTON.Play].SetActive(false);
		buttonList[(int)JUKEBOX_BUTTON.Paues].SetActive(true);

	}

}
