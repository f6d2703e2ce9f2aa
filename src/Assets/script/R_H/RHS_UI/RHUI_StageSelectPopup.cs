/*
 * Fills and opens a stage popup for an episode and stage. It shows a stage label, each mission
 * title with an earned or unearned star, and keeps the stage number in a static field. Star
 * objects are regrouped into pairs on every call, and PlayGame sends GoGamePlay to
 * targetPlayGameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class RHUI_StageSelectPopup : MonoBehaviour 
{
    /// <summary>
    /// Set on each SetPopupInfo to the zero-based stage ordinal.
    /// </summary>
    public static int stageNumer;

    public UILabel              stageinfo;
    public List<UILabel>        missionList;
    public List<GameObject>     starMark;
    public GameObject           targetPlayGameObject;

    /// <summary>
    /// Three pairs of star objects, each pair indexed by STAR_MARK_STATE Off and On.
    /// </summary>
    private List<GameObject>[] starMarkList = new List<GameObject>[3];

    public void SetPopupInfo(EPISODE_STATE episode, STAGE_STATE stage)
    {
        stageNumer = (int)stage;
        SetStarMarkList();
        SetStageInfo(episode, stage);
        SetAchivementList(episode, stage);
        ActivePopup();
    }

    private void SetStarMarkList()
    {
        int listNumIndex = 0;
        int repeatCount = 0;

        // Consecutive pairs form one group: starMark 0 and 1 go to group 0, 2 and 3 to group 1,
        // and 4 and 5 to group 2. More than six entries run past the three-slot array.
        for (int i = 0; i < starMark.Count; i++)
        {
            if (i % 2 == 0 || i == 0)
            {
                listNumIndex = repeatCount;
                starMarkList[listNumIndex] = new List<GameObject>();
                repeatCount++;
            }
            starMarkList[listNumIndex].Add(starMark[i]);
        }
    }

    private void SetStageInfo(EPISODE_STATE episodeNumber, STAGE_STATE stageLevel)
    {
        // Episode3 with Stage5 is labelled BOSS instead of a number.
        if (episodeNumber == EPISODE_STATE.Episode3 &&
            stageLevel == STAGE_STATE.Stage5)
        {
            stageinfo.text = "BOSS";
            return;
        }

        // Labels are one-based: episode ordinal 0 with stage ordinal 2 gives "Stage 1-3".
        StringBuilder builder = new StringBuilder("Stage ");
        builder.Append((int)episodeNumber + 1);
        builder.Append("-");
        builder.Append((int)stageLevel + 1);

        stageinfo.text = builder.ToString();
    }

    private void SetAchivementList(EPISODE_STATE episodeNumber, STAGE_STATE stageLevel)
    {
        // The achievement lookup takes one-based channel, episode and stage numbers.
        int currChannel = (int)RHUI_ChannelSelect.CurrentChannel + 1;
        int episode = (int)episodeNumber + 1;
        int stage = (int)stageLevel + 1;

        List<AchievementInfo> achievementList = RHSMainManager.Instance.GetStoryAchievementInfo(currChannel, episode, stage);
        // Each achievement fills the mission label and star pair at the same index, so at most
        // three achievements fit the star groups.
        for (int i = 0; i < achievementList.Count; i++)
        {
            AchievementInfo info = achievementList[i];

            missionList[i].text = info.title;
            if (info.earned)
            {
                starMarkList[i][(int)STAR_MARK_STATE.Off].SetActive(false);
                starMarkList[i][(int)STAR_MARK_STATE.On].SetActive(true);
            }
            else
            {
                starMarkList[i][(int)STAR_MARK_STATE.Off].SetActive(true);
                starMarkList[i][(int)STAR_MARK_STATE.On].SetActive(false);
            }
        }
    }

    private void ActivePopup()
    {
        this.gameObject.SetActive(true);
    }

    private void InActivePopup()
    {
        this.gameObject.SetActive(false);
    }

    private void PlayGame()
    {
        targetPlayGameObject.SendMessage("GoGamePlay");
    }
}
