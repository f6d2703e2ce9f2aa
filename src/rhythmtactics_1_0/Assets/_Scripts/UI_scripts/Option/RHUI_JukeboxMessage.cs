/*
 * On the first Update only, asks the handler object to highlight and centre the last played track.
 */
using UnityEngine;

public class RHUI_JukeboxMessage : MonoBehaviour 
{
	public GameObject jukeboxhandler;
	bool isFirstJukeboxOpen;
	private void Update()
	{
		if (isFirstJukeboxOpen == false)
		{
			isFirstJukeboxOpen = true;
			jukeboxhandler.SendMessage("ActiveLastPlayedMusicCell");
		}
	}
}
