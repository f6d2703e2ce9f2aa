/*
 * Tracks the selected channel in static fields shared by every instance, steps it forward or back
 * on button presses, and swaps which channel object and select buttons are shown. InitState sets
 * current and previous to the same value. SetChannelState saves the old value as previous before
 * moving. ActiveChannel then updates the buttons, turns on all noise objects, hides the previous
 * channel's object if the channel changed, and shows the current one, indexing channelList by enum
 * ordinal.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_ChannelSelect : MonoBehaviour 
{
    /// <summary>
    /// Static, so every instance and RHUI_StageSelectPopup see the same selection.
    /// </summary>
    private static USER_SELCTED_CHARCTER currentChannel = USER_SELCTED_CHARCTER.Default;
    private static USER_SELCTED_CHARCTER prevChannel    = USER_SELCTED_CHARCTER.Default;

    public RHUI_ChannelSelectButtons channelButtons;
    public List<GameObject> channelList;
    public List<GameObject> noiseList;

    public static USER_SELCTED_CHARCTER CurrentChannel
    {
        get { return RHUI_ChannelSelect.currentChannel; }
        private set { RHUI_ChannelSelect.currentChannel = value; }
    }

    public static USER_SELCTED_CHARCTER PrevChannel
    {
        get { return RHUI_ChannelSelect.prevChannel; }
        private set { RHUI_ChannelSelect.prevChannel = value; }
    }

    public void InitState(USER_SELCTED_CHARCTER channel)
    {
        RHUI_ChannelSelect.CurrentChannel = RHUI_ChannelSelect.prevChannel = channel;
    }

    public void SetChannelState(CHARACTER_SELECT_BUTTON button)
    {
        switch (button)
        {
            case CHARACTER_SELECT_BUTTON.Next:
                SetNextChannelState();
                break;

            case CHARACTER_SELECT_BUTTON.Prev:
                SetPrevChannelState();
                break;
        }
    }

    private CHARACTER_SELECT_BUTTON SetNextChannelState()
    {
        PrevChannel = CurrentChannel;
        CurrentChannel = CurrentChannel + 1;
        // Moving forward from the last value before MaxValue lands on Lita.
        if (CurrentChannel == USER_SELCTED_CHARCTER.MaxValue)
        {
            CurrentChannel = USER_SELCTED_CHARCTER.Lita;
        }
        return CHARACTER_SELECT_BUTTON.Next;
    }

    private CHARACTER_SELECT_BUTTON SetPrevChannelState()
    {
        PrevChannel = CurrentChannel;
        CurrentChannel = CurrentChannel - 1;
        // Moving back below ordinal 0 lands on Ann.
        if ((int)CurrentChannel < 0)
        {
            CurrentChannel = USER_SELCTED_CHARCTER.Ann;
        }
        return CHARACTER_SELECT_BUTTON.Prev;
    }

    public void ActiveChannel()
    {
        channelButtons.SetActiveSelectButtons(CurrentChannel);

        foreach (GameObject obj in noiseList)
        {
            obj.SetActive(true);
        }

        if (CurrentChannel != PrevChannel)
        {
            InactiveChannel();
        }

        if (channelList.Count != 0)
        {
            int currChannelNum = (int)CurrentChannel;
            channelList[currChannelNum].SetActive(true);

        }
    }

    private void InactiveChannel()
    {
        // Skipped when the previous channel is Default, so that value is never used as an index.
        if (PrevChannel == USER_SELCTED_CHARCTER.Default)
        {
            return;
        }

        if (channelList.Count != 0)
        {
            int channel = (int)PrevChannel;
            channelList[channel].SetActive(false);
        }
    }

    public bool IsSamePrevCurrentChannel()
    {
        return CurrentChannel == PrevChannel ? true : false;
    }
}
