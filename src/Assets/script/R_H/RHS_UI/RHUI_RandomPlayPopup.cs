/*
 * Fills and opens the random play popup for a difficulty. It shows the difficulty name in
 * capitals, a fixed song title, and the best score and track count from the main manager. The
 * difficulty is also kept in a static field, so it stays readable after the popup closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_RandomPlayPopup : MonoBehaviour 
{
    /// <summary>
    /// Static, shared by every instance, and set on each SetPopupInfo call.
    /// </summary>
    public static LEVEL_OF_DIFFICULTY difficulty;

    public UILabel      difficultyInfo;
    public List<UILabel> musicTitleInfo;
    public UILabel      maxScoreInfo;
    public UILabel      trackCountInfo;

    private void Awake()
    {
    }

    public void SetPopupInfo(LEVEL_OF_DIFFICULTY levelOfDifficulty)
    {
        difficulty = levelOfDifficulty;

        SetLevelOfDifficultyInfo(levelOfDifficulty);
        SetMusicTitleInfo(levelOfDifficulty);
        SetMaxScoreInfo(levelOfDifficulty);
        TrackCountInfo(levelOfDifficulty);

        ActivePopup();
    }

    private void SetLevelOfDifficultyInfo(LEVEL_OF_DIFFICULTY levelOfDifficulty)
    {
        string difficultyLevelString = levelOfDifficulty.ToString();
        // The enum name is shown in capitals, so Hard becomes "HARD".
        difficultyInfo.text = difficultyLevelString.ToUpper();
    }

    private void SetMusicTitleInfo(LEVEL_OF_DIFFICULTY levelOfDifficulty)
    {
        string musicTitle = string.Empty;

        switch (levelOfDifficulty)
        {
            case LEVEL_OF_DIFFICULTY.Easy:
                musicTitle = "Cherry Blossom Love";
                break;
            case LEVEL_OF_DIFFICULTY.Normal:
                musicTitle = "Alien Attack";
                break;
            case LEVEL_OF_DIFFICULTY.Hard:
                musicTitle = "Nightmare";
                break;
            case LEVEL_OF_DIFFICULTY.Shuffle:
                musicTitle = "Radiohammer Station";
                break;
        }

        // All title labels are hidden first so only the one for this difficulty is shown.
        foreach (UILabel label in musicTitleInfo)
        {
            label.gameObject.SetActive(false);
        }

        // musicTitleInfo is indexed by difficulty ordinal, so it needs an entry for each
        // difficulty. A difficulty outside the four cases gets an empty title.
        musicTitleInfo[(int)levelOfDifficulty].gameObject.SetActive(true);
        musicTitleInfo[(int)levelOfDifficulty].text = musicTitle;
    }

    private void SetMaxScoreInfo(LEVEL_OF_DIFFICULTY levelOfDifficulty)
    {
        RandomStageInfo info = RHSMainManager.Instance.GetRandomStageInfo(levelOfDifficulty);

        // bestScore and trackCount are assigned straight to label text with no formatting.
        maxScoreInfo.text = info.bestScore;
    }

    private void TrackCountInfo(LEVEL_OF_DIFFICULTY levelOfDifficulty)
    {
        RandomStageInfo info = RHSMainManager.Instance.GetRandomStageInfo(levelOfDifficulty);
        trackCountInfo.text = info.trackCount;
    }

    private void ActivePopup()
    {
        this.gameObject.SetActive(true);
    }
}
