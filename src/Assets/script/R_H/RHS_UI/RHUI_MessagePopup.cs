/*
 * Shows queued notices from the data manager one at a time. ActivePopup asks CheckNotice about the
 * first notice: a review request fills and opens the review popup, tutorial notices start the
 * tutorial, and the listed message notices store their text, with each handled notice marked as
 * noticed. Only stored text opens this window, first with a temporary back button that is swapped
 * for the real one once the window animation ends. InactivePopup hides the window and calls
 * ActivePopup again while the notice list is not empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHUI_MessagePopup : MonoBehaviour 
{
    /// <summary>
    /// Set by CheckNotice and cleared as soon as it is shown, so the same text is not shown twice.
    /// </summary>
    private string messageString = string.Empty;

    public UILabel      msgLabel;
    public List<GameObject> activeList;
    public GameObject   windowObj;
    public GameObject   backgroundObj;
    public GameObject   backButtonObj;
    public GameObject   backButtonTempObj;
    public RHUI_Tutorial tutorial;
    public GameObject   reviewPopup;

    private void ActivePopup()
    {
        bool isMessageCheck = CheckNotice();

        if (isMessageCheck)
        {
            // Review and tutorial notices return false, and a message notice with empty text shows
            // nothing.
            if (messageString != string.Empty)
            {
                SetMsgLabel(messageString);
                messageString = string.Empty;
                backgroundObj.SetActive(true);
                windowObj.SetActive(true);
                // The temporary button stands in while the opening animation plays; the real back
                // button stays hidden until the animation ends, so it cannot close the window
                // mid-animation.
                backButtonTempObj.SetActive(true);
                StartCoroutine("ActiveBackgroundButton");
            }
        }
    }

    IEnumerator ActiveBackgroundButton()
    {
        // Polls once per frame until the window's legacy animation stops.
        while (windowObj.animation.isPlaying)
        {
            yield return null;
        }
        backButtonObj.SetActive(true);
        backButtonTempObj.SetActive(false);
    }

    private void InactivePopup()
    {
        SetActiveObjectList(false);

        // Checked after hiding so the next notice, if any, opens straight after the current one
        // closes.
        List<NOTICE_MESSAGE> noticeListTemp = RHSMainManager.Instance.dataManager.GetNoticeList();
        if (noticeListTemp.Count != 0)
        {
            ActivePopup();
        }
    }

    private void SetMsgLabel(string label)
    {
        msgLabel.text = label;
    }

    private void SetActiveObjectList(bool isEnalbed)
    {
        windowObj.SetActive(isEnalbed);
        backgroundObj.SetActive(isEnalbed);
        backButtonObj.SetActive(isEnalbed);
    }

    private bool CheckNotice()
    {
        bool isActive = false;

        List<NOTICE_MESSAGE> noticeListTemp = RHSMainManager.Instance.dataManager.GetNoticeList();

        if (noticeListTemp.Count != 0)
        {
            // Only the first notice is handled per call; a notice of any other kind is left
            // unmarked and shows nothing.
            switch (noticeListTemp[0])
            {
                case NOTICE_MESSAGE.requestReview:
                    {
                        // Without a review popup the notice is still marked as noticed.
                        if (reviewPopup != null)
                        {
                            string message = RHSMainManager.Instance.dataManager.GetNoticeMessage(noticeListTemp[0]);
                            RHUI_ReviewPopup popup = reviewPopup.GetComponent<RHUI_ReviewPopup>();
                            if (popup != null)
                            {
                                popup.desc = message;
                            }
                            reviewPopup.SetActive(true);
                        }

                        RHSMainManager.Instance.dataManager.CheckNoticeMessage_Noticed(noticeListTemp[0]);
                    }
                    break;
                case NOTICE_MESSAGE.stageSelectTutorial:
                case NOTICE_MESSAGE.inGameTutorial:
                case NOTICE_MESSAGE.episodeSelectTutorial:
                case NOTICE_MESSAGE.channelSelectTutorial:
                    {
                        // Tutorial notices need tutorial to be assigned.
                        tutorial.ActiveTutorial(noticeListTemp[0]);
                        RHSMainManager.Instance.dataManager.CheckNoticeMessage_Noticed(noticeListTemp[0]);
                    }
                    break;
                case NOTICE_MESSAGE.allClear_Track:
                case NOTICE_MESSAGE.allClear_Random:
                case NOTICE_MESSAGE.allAchievementClear:
                case NOTICE_MESSAGE.trackPlayModeOpened:
                case NOTICE_MESSAGE.randomPlayModeOpened:
                case NOTICE_MESSAGE.jukeBoxModeOpened:
                case NOTICE_MESSAGE.trackPlay_WayneOpened_1:
                case NOTICE_MESSAGE.trackPlay_WayneOpened_2:
                case NOTICE_MESSAGE.trackPlay_WayneOpened_3:
                case NOTICE_MESSAGE.trackPlay_LitaOpened_1:
                case NOTICE_MESSAGE.trackPlay_LitaOpened_2:
                case NOTICE_MESSAGE.trackPlay_LitaOpened_3:
                case NOTICE_MESSAGE.characterOpened_Wayne:
                case NOTICE_MESSAGE.characterOpened_Lita:
                case NOTICE_MESSAGE.randomHard_ShuffleModeOpened:
                case NOTICE_MESSAGE.hiddenSongOpened_Ann:
                case NOTICE_MESSAGE.hiddenSongOpened_Wayne:
                case NOTICE_MESSAGE.hiddenSongOpened_Lita:
                    {
                        messageString = RHSMainManager.Instance.dataManager.GetNoticeMessage(noticeListTemp[0]);
                        RHSMainManager.Instance.dataManager.CheckNoticeMessage_Noticed(noticeListTemp[0]);
                        isActive = true;
                    }
                    break;
            }
        }

        return isActive;
    }
}
