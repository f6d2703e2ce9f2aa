/*
 * Keeps one of three character objects visible and records the choice. The SelectCharacter1 to 3
 * handlers map their button's ordinal straight to a character ordinal and switch only when it
 * differs from the current one. ActiveSelectedCharacter hides the old character, shows the new one
 * by index into characterList, and saves the choice to RHUI_UIData for track play or random play,
 * depending on which handler sits on the parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_CharacterSelect : MonoBehaviour 
{
    private enum CHARACTER_BUTTON_STATE
    {
        Button1, Button2, Button3
    }

    public RHUI_CharacterSelectButtons selectButtons;
    public List<GameObject> characterList;

    private USER_SELCTED_CHARCTER nowSelectedCharacter;
    public USER_SELCTED_CHARCTER NowSelectedCharacter
    {
        get { return nowSelectedCharacter; }
        set { nowSelectedCharacter = value; }
    }

    private void SelectCharacter1()
    {
        USER_SELCTED_CHARCTER activeCharacter = ParseButtonEnumToCharacterEnum(CHARACTER_BUTTON_STATE.Button1);

        if (activeCharacter != NowSelectedCharacter)
        {
            ActiveSelectedCharacter(activeCharacter);
        }
    }

    private void SelectCharacter2()
    {
        USER_SELCTED_CHARCTER activeCharacter = ParseButtonEnumToCharacterEnum(CHARACTER_BUTTON_STATE.Button2);

        if (activeCharacter != NowSelectedCharacter)
        {
            ActiveSelectedCharacter(activeCharacter);
        }
    }

    private void SelectCharacter3()
    {
        USER_SELCTED_CHARCTER activeCharacter = ParseButtonEnumToCharacterEnum(CHARACTER_BUTTON_STATE.Button3);

        if (activeCharacter != NowSelectedCharacter)
        {
            ActiveSelectedCharacter(activeCharacter);
        }
    }

    private USER_SELCTED_CHARCTER ParseButtonEnumToCharacterEnum(CHARACTER_BUTTON_STATE button)
    {
        // Enum.Parse of the name gives back the same button value, so Button1, Button2 and Button3
        // become character ordinals 0, 1 and 2.
        return (USER_SELCTED_CHARCTER)(int)System.Enum.Parse(typeof(CHARACTER_BUTTON_STATE), button.ToString());
    }

    public void ActiveSelectedCharacter(USER_SELCTED_CHARCTER activeCharacter)
    {
        // The old object is hidden before nowSelectedCharacter is overwritten. Because showing
        // comes after hiding, the character stays visible when the old and new values are the
        // same.
        characterList[(int)NowSelectedCharacter].SetActive(false);
        characterList[(int)activeCharacter].SetActive(true);

        nowSelectedCharacter = activeCharacter;

        RHUI_TrackPlayHandler playHandler = transform.parent.GetComponent<RHUI_TrackPlayHandler>();
        RHUI_RandomPlayHandler randomHandler = transform.parent.GetComponent<RHUI_RandomPlayHandler>();

        if (playHandler != null)
        {
            // Track play saves an empty string along with the character.
            RHUI_UIData.Instance.SaveTrackPlay(nowSelectedCharacter, string.Empty);
        }

        if (randomHandler != null)
        {
            RHUI_UIData.Instance.SaveRandomPlay(nowSelectedCharacter);
        }
    }

    public void InactiveSelectedAllCharacter()
    {
        foreach (GameObject character in characterList)
        {
            character.SetActive(false);
        }
    }
}
