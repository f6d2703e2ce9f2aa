/*
 * Shows a channel's episode label and number on a title cell, plus a new mark for tracks or
 * jukebox entries not yet seen. SetCellTitleInfo stores the zero-based channel and episode and
 * resets the labels. ActiveNewMark then asks the data manager, using one-based numbers, whether
 * the entry is new, records it as checked, and shows or hides the mark. It runs from Start, and
 * again from OnEnable whenever an earlier run set newMarkEnable, so each re-enable refreshes the
 * mark.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_CellTitleInfo : MonoBehaviour 
{
    public List<GameObject>     episodeLabelList;
    public List<GameObject>     episodeLabelNumberList;
    public GameObject           newMark;
    public UI_SCENE_STATE       sceneState;

    private int channel;
    private int epNum;

    private bool newMarkEnable = false;

    /// <summary>
    /// On first activation OnEnable comes before Start, while newMarkEnable is still false, so the
    /// first mark is set by Start.
    /// </summary>
    private void OnEnable()
    {
        if (newMark != null && newMarkEnable)
        {
            ActiveNewMark(channel, epNum);
            newMarkEnable = false;
        }
    }

    private void Start()
    {
        ActiveNewMark(channel, epNum);
    }

    public void SetCellTitleInfo(int channel, int epNum)
    {
        this.channel = channel;
        this.epNum = epNum;

        InactiveCellInfoObjects();
        ActiveEpisodeLabel(channel);
        ActiveEpisodeNumberLabel(channel, epNum);
    }

    private void InactiveCellInfoObjects()
    {
        foreach(GameObject obj in episodeLabelList)
        {
            obj.SetActive(false);
        }
        foreach (GameObject obj in episodeLabelNumberList)
        {
            obj.SetActive(false);
        }

        newMark.SetActive(false);
    }

    private void ActiveEpisodeLabel(int channel)
    {
        episodeLabelList[channel].SetActive(true);
    }

    private void ActiveEpisodeNumberLabel(int channel, int epNum)
    {
        UILabel label = episodeLabelNumberList[channel].GetComponent<UILabel>();
        if (label != null)
        {
            // Episodes are shown one-based: epNum 0 displays "1".
            label.text = (epNum + 1).ToString();
        }
        episodeLabelNumberList[channel].SetActive(true);
    }

    private void ActiveNewMark(int channel, int epNum)
    {
        bool isNewTrack = false;

        if (sceneState == UI_SCENE_STATE.TrackPlay)
        {
            // The new state is read before CheckNewTrackState records it, so the mark still shows
            // on this first view.
            isNewTrack = RHSMainManager.Instance.dataManager.GetNewTrackState(channel + 1, epNum + 1);
            newMarkEnable = true;
            RHSMainManager.Instance.dataManager.CheckNewTrackState(channel + 1, epNum + 1);
        }
        else if (sceneState == UI_SCENE_STATE.JukeBox)
        {
            isNewTrack = RHSMainManager.Instance.dataManager.GetNewJukeBoxState(channel + 1, epNum + 1);
            newMarkEnable = true;
            RHSMainManager.Instance.dataManager.CheckNewJukeBoxState(channel + 1, epNum + 1);
        }

        // For any scene state other than TrackPlay or JukeBox the mark stays hidden and
        // newMarkEnable is left unchanged.
        newMark.SetActive(isNewTrack);
    }
}
