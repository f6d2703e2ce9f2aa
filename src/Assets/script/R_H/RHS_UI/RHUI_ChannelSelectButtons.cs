/*
 * Shows or hides the previous and next channel buttons for the current channel, indexing
 * selectButtonList by CHARACTER_SELECT_BUTTON. Ann hides Prev and shows Next only when the
 * TrackPlay mode is enabled. Wayne shows Prev and shows Next only when RandomPlay is enabled. Lita
 * shows Prev and hides Next, and any other channel shows every button.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_ChannelSelectButtons : MonoBehaviour 
{
    public List<GameObject>     selectButtonList;

    public void SetActiveSelectButtons(USER_SELCTED_CHARCTER nowCharacter)
    {
        // An empty list leaves all buttons untouched.
        if (selectButtonList.Count == 0)
        {
            return;
        }

        if (nowCharacter == USER_SELCTED_CHARCTER.Ann)
        {
            SetEnabelButton(false, UI_SCENE_STATE.TrackPlay);
        }
        else if (nowCharacter == USER_SELCTED_CHARCTER.Wayne)
        {
            SetEnabelButton(true, UI_SCENE_STATE.RandomPlay);
        }
        else if (nowCharacter == USER_SELCTED_CHARCTER.Lita)
        {
            selectButtonList[(int)CHARACTER_SELECT_BUTTON.Prev].SetActive(true);
            selectButtonList[(int)CHARACTER_SELECT_BUTTON.Next].SetActive(false);
        }
        else
        {
            foreach (GameObject obj in selectButtonList)
            {
                obj.SetActive(true);
            }
        }
    }

    private void SetEnabelButton(bool prev, UI_SCENE_STATE sceneState)
    {
        selectButtonList[(int)CHARACTER_SELECT_BUTTON.Prev].SetActive(prev);

        // Whether Next is shown depends on the mode passed in, not on the current channel.
        bool modeEnabled = RHSMainManager.Instance.dataManager.GetModeEnabled(sceneState);

        if (modeEnabled)
        {
            selectButtonList[(int)CHARACTER_SELECT_BUTTON.Next].SetActive(true);
        }
        else
        {
            selectButtonList[(int)CHARACTER_SELECT_BUTTON.Next].SetActive(false);
        }
    }
}
