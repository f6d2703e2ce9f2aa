/*
 * Holds one jukebox list cell's title, play mark and highlight tile. Through the static
 * curHighligtCell, highlighting any cell through ActiveHighlight removes the highlight from the
 * previously highlighted cell. The private play-mark methods are reached by name through
 * SendMessage.
 */
using UnityEngine;

public class RHUI_JukeboxCellInfo : MonoBehaviour 
{
	public GameObject playingMark;
	public UILabel musicTitle;
	public GameObject playingBackgroundTile;
	
	static RHUI_JukeboxCellInfo curHighligtCell;
	#region PUBLIC METHOD
	public void SetCellInfo(string title, string musicID)
	{
		musicTitle.text = title;
		playingMark.SetActive(false);
		RHUI_JukeboxCellMessage message = this.gameObject.GetComponent<RHUI_JukeboxCellMessage>();
		if (message != null)
		{
			message.musicID = musicID;
		}
	}
	#endregion PUBLIC METHOD
	
	
	#region PRIVATE METHOD
	public void ActiveHighlight()
	{
		if (curHighligtCell != null)
		{
			curHighligtCell.InactiveHighlight();
		}
		curHighligtCell = this;
		playingBackgroundTile.SetActive(true);
	}
	private void InactiveHighlight()
	{
		playingBackgroundTile.SetActive(false);
	}
	private void ActivePlayMark()
	{
		playingMark.SetActive(true);
	}
	
	private void InactivePlayMark()
	{
		playingMark.SetActive(false);
	}
	
	private void ActivePlay()
	{
		ActiveHighlight();
		ActivePlayMark();
	}
	/// <summary>
	/// This hides both marks but leaves curHighligtCell pointing at this cell.
	/// </summary>
	public void ActiveStop()
	{
		playingMark.SetActive(false);
		playingBackgroundTile.SetActive(false);
	}
	#endregion PRIVATE METHOD
}
