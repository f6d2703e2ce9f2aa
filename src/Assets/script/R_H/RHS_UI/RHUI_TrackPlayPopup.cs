/*
 * Fills and opens the track play popup from a song's info. It keeps the id privately until
 * PlayGame copies it into the static musicID and sends GoGamePlay to targetObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_TrackPlayPopup : MonoBehaviour 
{
    /// <summary>
    /// Within this class it changes only in PlayGame, not when the popup opens.
    /// </summary>
    public static string musicID = string.Empty;
    private string      musicIDTemp;

    public UILabel              episodeInfo;
    public UILabel              musicTiteInfo;
    public UILabel              bpmInfo;
    public List<GameObject>     difficultyBar;
    public GameObject           targetObject;

    private void OpenPopup()
    {
    }

    public void SetPopupInfo(string musicID, int episodeIdx)
    {
        musicIDTemp = musicID;
        SongInfo info = RHSMainManager.Instance.GetSongInfo(musicID);

        SetEpisodeInfo(episodeIdx);
        SetMusicTitleInfo(info.title);
        SetDifficultyInfo(info.level);
        SetBPMInfo(info.bpm);

        ActivePopup();
    }

    private void SetEpisodeInfo(int episodeIdx)
    {
        // The index is shown as given, with no offset.
        episodeInfo.text = "Episode " + episodeIdx.ToString();
    }

    private void SetMusicTitleInfo(string musicTitle)
    {
        musicTiteInfo.text = musicTitle;
    }

    private void SetDifficultyInfo(int level)
    {
        for (int i = 0; i < difficultyBar.Count; i++)
        {
            difficultyBar[i].SetActive(false);
        }

        // Shows one bar per level after all are hidden: level 3 turns on bars 0 to 2.
        for (int i = 0; i < level; i++)
        {
            difficultyBar[i].SetActive(true);
        }
    }

    private void SetBPMInfo(float bpm)
    {
        // The cast truncates, so 128.7 shows as "128".
        int bpmFloorToInt = (int)bpm;
        bpmInfo.text = bpmFloorToInt.ToString();
    }

    private void ActivePopup()
    {
        this.gameObject.SetActive(true);
    }

    private void PlayGame()
    {
        musicID = musicIDTemp;
        targetObject.SendMessage("GoGamePlay");
    }
}
