/*
 * Fills a list cell with a track title and at most one medal, and passes the track's id and
 * episode number to a RHUI_CellMessage on the same object so a click on the cell can open that
 * track's popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_CellInfo : MonoBehaviour 
{
    private enum MEDAL_STATE
    {
        Gold, Silver, Bronze, MaxValue, Default
    }

    public UILabel              musicTitle;
    public List<GameObject>     medalList;

    private void Awake()
    {
	}

    public void SetCellInfo(string title, TRACK_ACHIEVEMENT achievement, string musicID, int episodeNum)
    {
        foreach (GameObject obj in medalList)
        {
            obj.SetActive(false);
        }

        musicTitle.text = title;

        if (achievement == TRACK_ACHIEVEMENT.None || achievement == TRACK_ACHIEVEMENT.Default)
        {
            foreach (GameObject obj in medalList)
            {
                obj.SetActive(false);
            }
        }
        else
        {
            // Achievement values are offset by one from medalList: an achievement with ordinal 1
            // shows medalList[0], and ordinal 3 shows medalList[2].
            int index = (int)achievement - 1;
            medalList[index].SetActive(true);
        }

        RHUI_CellMessage msgComponent = this.gameObject.GetComponent<RHUI_CellMessage>();
        if (msgComponent != null)
        {
            msgComponent.musicID = musicID;
            msgComponent.episodeIndex = episodeNum;
        }
    }
}
