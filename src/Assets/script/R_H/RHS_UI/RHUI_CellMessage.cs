/*
 * Remembers a track id and episode index for a list cell and, when the cell is clicked, fills and
 * opens the track play popup with them.
 */
using UnityEngine;

public class RHUI_CellMessage : MonoBehaviour 
{
	[HideInInspector]
	public string musicID;
	[HideInInspector]
	public int episodeIndex;

    RHUI_TrackPlayPopup trackPlayPopup;

    private void Start()
    {
        // Requires an object named F_Popup with this child path to exist when Start runs.
        Transform popupObj = GameObject.Find("F_Popup").transform.Find("Anchor_Center/1_intro_Window_track");
        trackPlayPopup = popupObj.GetComponent<RHUI_TrackPlayPopup>();
    }

    private void OnClick()
    {
        trackPlayPopup.SetPopupInfo(musicID, episodeIndex);
    }
}
