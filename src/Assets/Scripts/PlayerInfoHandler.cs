/*
 * Keeps one player's progress record and saves it as a BinaryFormatter blob, Base64-encoded, under
 * the PlayerPrefs key "UserInfo". The record holds last played modes and selections, story and
 * track achievements, random-mode best scores, pending notices and volume. Construction first
 * fills defaults and then replaces them with any saved record. When no save exists, it writes the
 * defaults out at once. GetStoryAchievement also writes the whole record back whenever it adds a
 * stage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class RHPlyerInfoHandler
{
    /// <summary>
    /// BinaryFormatter needs this attribute, and every field type, including dictionary keys and
    /// list elements, must also be serializable or Serialize throws.
    /// </summary>
    [Serializable]
    public struct UserInfo
    {
        public UI_SCENE_STATE lastPlayedMode;

        public StageID lastPlayedStoryStage;
        public string lastPlayedTrackSongID;
        public string lastPlayedJukeBoxSongID;

        public EpisodeID lastSelectedStoryEpisode;

        public CHARACTER lastPlayedCharacter_Track;
        public CHARACTER lastPlayedCharacter_Random;

        /// <summary>
        /// Each stage added by GetStoryAchievement starts with three blank entries.
        /// </summary>
        public Dictionary<StageID, List<StageAchievementInfo>> AchievementInfo_Story;
        public Dictionary<string, TRACK_ACHIEVEMENT> AchievementInfo_Track;

        public Dictionary<LEVEL_OF_DIFFICULTY, List<int>> randomLevelBestScoreInfo;

        public List<ModeOpenMessages> shouldNotice_ModeOpen;
        public List<NoticeMessage> shouldNotice_Notice;

        public List<EpisodeID> shouldNoticeNew_Track;
        public List<EpisodeID> shouldNoticeNew_Random;
        public List<EpisodeID> shouldNoticeNew_JukeBox;

        public VolumeInfo volumeSettingInfo;
    }

    /// <summary>
    /// Not marked Serializable and never passed to SaveUserInfo, so it exists only in memory.
    /// </summary>
    public struct UserInfo_Extra
    {
        public UI_SCENE_STATE playableMode;

        public EpisodeID playableEpisode_Story;
        public EpisodeID playableEpisode_Track;
        public LEVEL_OF_DIFFICULTY playableLevel_Random;
    }

    [Serializable]
    public struct VolumeInfo
    {
        public float master;
        public float sfx;
    }

    /// <summary>
    /// A struct held in a field, so members are assigned in place; copying it to a local would
    /// detach the copy from what gets saved.
    /// </summary>
    public UserInfo playerInfo = new UserInfo();
    public UserInfo_Extra playerInfo_Extera = new UserInfo_Extra();

    /// <summary>
    /// Defaults come first; LoadUserInfo then overwrites them when a saved record exists, or saves
    /// the defaults when none does.
    /// </summary>
    public RHPlyerInfoHandler()
    {
        InitializeUserInfo();

        LoadUserInfo();
    }

    public void SaveCurrentUserInfo()
    {
        SaveUserInfo(playerInfo);
    }

    /// <summary>
    /// A known stage returns its stored list without saving. An unknown stage gets three new blank
    /// entries, the record is saved, and that list is returned. The list returned is the one inside
    /// playerInfo, so edits to it go out with the next SaveCurrentUserInfo.
    /// </summary>
    public List<StageAchievementInfo> GetStoryAchievement(StageID stageID)
    {
        if (playerInfo.AchievementInfo_Story.ContainsKey(stageID))
        {
            return playerInfo.AchievementInfo_Story[stageID];
        }
        else
        {
            playerInfo.AchievementInfo_Story[stageID] = new List<StageAchievementInfo>();
            for (int i = 0; i < 3; i++)
            {
                playerInfo.AchievementInfo_Story[stageID].Add(new StageAchievementInfo());
            }
        }

        SaveCurrentUserInfo();
        return playerInfo.AchievementInfo_Story[stageID];
    }

    /// <summary>
    /// PlayerPrefs stores only strings and numbers, so the serialized bytes of the whole struct are
    /// Base64-encoded into one string.
    /// </summary>
    protected void SaveUserInfo(UserInfo userInfo)
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream stream = new MemoryStream();
        bf.Serialize(stream, userInfo);
        PlayerPrefs.SetString("UserInfo", Convert.ToBase64String(stream.GetBuffer()));
    }

    protected void LoadUserInfo()
    {
        // GetString returns an empty string when the key is absent, which sends first runs to the
        // else branch.
        string savedInfo = PlayerPrefs.GetString("UserInfo");

        if (!string.IsNullOrEmpty(savedInfo))
        {
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream stream = new MemoryStream(Convert.FromBase64String(savedInfo));
            playerInfo = (UserInfo)bf.Deserialize(stream);
        }
        else
        {
            // Writing the defaults here means later launches take the deserialize branch.
            InitializeUserInfo();
            SaveCurrentUserInfo();
        }
    }

    protected void InitializeUserInfo()
    {
        // Replacing the whole struct leaves any field not set below at its default value.
        playerInfo = new UserInfo();
        playerInfo.lastPlayedMode = UI_SCENE_STATE.Episode;
        playerInfo.lastPlayedStoryStage = new StageID() { channel = 1, episode = 1, stage = 1 };
        playerInfo.lastPlayedTrackSongID = "0101";
        playerInfo.lastPlayedJukeBoxSongID = "0101";
        playerInfo.lastSelectedStoryEpisode = new EpisodeID() { channel = 1, episode = 1 };
        playerInfo.lastPlayedCharacter_Track = CHARACTER.JULY_ANN;
        playerInfo.lastPlayedCharacter_Random = CHARACTER.JULY_ANN;

        playerInfo.AchievementInfo_Story = new Dictionary<StageID, List<StageAchievementInfo>>();
        playerInfo.AchievementInfo_Track = new Dictionary<string, TRACK_ACHIEVEMENT>();
        playerInfo.randomLevelBestScoreInfo = new Dictionary<LEVEL_OF_DIFFICULTY, List<int>>();

        playerInfo.shouldNotice_Notice = new List<NoticeMessage>();
        playerInfo.shouldNotice_ModeOpen = new List<ModeOpenMessages>();

        playerInfo.shouldNoticeNew_Track = new List<EpisodeID>();
        playerInfo.shouldNoticeNew_Random = new List<EpisodeID>();
        playerInfo.shouldNoticeNew_JukeBox = new List<EpisodeID>();

        playerInfo.volumeSettingInfo = new VolumeInfo() { master = 1, sfx = 1 };
    }
}
