/*
 * Keeps the player's saved progress in one serializable PlayerInfo object and a separate list of
 * social achievements, and writes both through RHDataIO under two keys. The parameterless
 * constructor uses a PlayerPrefs flag to detect the first launch, writes default progress once,
 * and then loads in every case. Load rebuilds and saves the defaults whenever no PlayerInfo comes
 * back from storage. BestScoreInfo orders best-score entries by score alone.
 */
using UnityEngine;
using System.Collections.Generic;

using QuameZa.IO;

public class RHPlayerData
{
    // Field.
    private const string PLAYER_DATA_KEY = "PLAYER_DATA";
    private const string PLAYER_GAME_CENTER_ACHIVEMENT = "GAME_CENTER_ACHIVEMENET";

    /// <summary>
    /// Stored under its own key, apart from PlayerInfo; Load swaps in an empty list when nothing is
    /// stored, so it is never null after Load.
    /// </summary>
    public List<GameCenter.SOCIAL_ACHIEVEMENT> SocialAchievementList = new List<GameCenter.SOCIAL_ACHIEVEMENT>();

    /// <summary>
    /// PlayerInfo is the single unit written to and read from storage under PLAYER_DATA_KEY, so any
    /// field added here becomes part of the saved data.
    /// </summary>
    [System.Serializable]
    public class PlayerInfo
    {
        public StageID lastClearedStage;
        public List<NOTICE_MESSAGE> shouldNotice_Notice;
        public List<EpisodeID> shouldNoticeNew_Track;
        public List<LEVEL_OF_DIFFICULTY> shouldNoticeNew_Random;
        public List<EpisodeID> shouldNoticeNew_JukeBox;

        public List<EpisodeID> noticedNew_Track;
        public List<LEVEL_OF_DIFFICULTY> noticedNew_Random;
        public List<EpisodeID> noticedNew_JukeBox;

        public VolumeInfo volumeSettingInfo;
        public Dictionary<string, TRACK_ACHIEVEMENT> medalInfo;
        public Dictionary<LEVEL_OF_DIFFICULTY, List<BestScoreInfo>> randomLevelBestScoreInfo;

        public List<NOTICE_MESSAGE> noticeMessageNoticed;
        public List<AchievementID> noticedAchievementList;
        public List<AchievementID> earnedAchievementList;
        public List<AchievementID> shouldNoticeAchievementList;

        public List<StageID> enableStageList;
        public List<StageID> clearedStageList;
        public List<UI_SCENE_STATE> enableGameModeList;
        public List<LEVEL_OF_DIFFICULTY> enableRandomLevel;
        public List<EpisodeID> enableTrackEpisode;
        public List<EpisodeID> enableHiddenTrack;
        public List<CHARACTER> enableCharacterList;
        /// <summary>
        /// This is the only collection with an initializer: on a bare new PlayerInfo() every other
        /// list and dictionary is null until InitializePlayerInfo fills it.
        /// </summary>
        public Dictionary<string, bool> shouldNoticeTrackAchievement = new Dictionary<string, bool>();

    }

    /// <summary>
    /// Until Reset or Load replaces it, this instance has null collections, except
    /// shouldNoticeTrackAchievement.
    /// </summary>
    public PlayerInfo playerInformation = new PlayerInfo();

    /// <summary>
    /// GetString returns an empty string for a missing key, so the first run resets storage to
    /// defaults and sets the flag; later runs skip straight to Load.
    /// </summary>
    public RHPlayerData()
    {
        string firstPlay = PlayerPrefs.GetString("FirstPlay");
        if (firstPlay == string.Empty)
        {
            Reset();

            PlayerPrefs.SetString("FirstPlay", "No");
        }
        // Load also runs right after a first-run Reset, so it reads back what Reset just saved.
        Load();
    }

    /// <summary>
    /// Passing false neither loads nor saves: playerInformation stays the field-initialized
    /// PlayerInfo and SocialAchievementList stays empty.
    /// </summary>
    public RHPlayerData(bool resetData)
    {
        if (resetData)
        {
            Reset();
        }
    }

    /// <summary>
    /// Overwrites both stored entries: PlayerInfo with fresh defaults, and the social list with
    /// whatever is in memory at that moment.
    /// </summary>
    protected void Reset()
    {
        InitializePlayerInfo();
        Save();
    }

    // Public.
    public void Save()
    {
        RHDataIO.SaveData<PlayerInfo>(playerInformation, PLAYER_DATA_KEY);
        RHDataIO.SaveData<List<GameCenter.SOCIAL_ACHIEVEMENT>>(SocialAchievementList, PLAYER_GAME_CENTER_ACHIVEMENT);
    }

    public void Load()
    {
        // Both values are read before either is checked, so a missing PlayerInfo does not stop the
        // social list from loading.
        playerInformation = RHDataIO.LoadData<PlayerInfo>(PLAYER_DATA_KEY);
        SocialAchievementList = RHDataIO.LoadData<List<GameCenter.SOCIAL_ACHIEVEMENT>> (PLAYER_GAME_CENTER_ACHIVEMENT);
        // This null check comes before the PlayerInfo fallback below, so the Save there never
        // writes a null social list.
        if (SocialAchievementList == null) {
            SocialAchievementList = new List<GameCenter.SOCIAL_ACHIEVEMENT>();
        }

        if (playerInformation == null)
        {
            InitializePlayerInfo();
            Save();
        }
    }

    protected void InitializePlayerInfo()
    {
        // Creates every collection up front, so code that adds to these lists after a reset never
        // meets null, and marks stage (1, 1, 1) as the last cleared one.
        playerInformation = new PlayerInfo
        {
            shouldNotice_Notice = new List<NOTICE_MESSAGE>(),
            shouldNoticeNew_Track = new List<EpisodeID>(),
            shouldNoticeNew_Random = new List<LEVEL_OF_DIFFICULTY>(),
            shouldNoticeNew_JukeBox = new List<EpisodeID>(),

            noticedNew_Track = new List<EpisodeID>(),
            noticedNew_Random = new List<LEVEL_OF_DIFFICULTY>(),
            noticedNew_JukeBox = new List<EpisodeID>(),

            medalInfo = new Dictionary<string, TRACK_ACHIEVEMENT>(),
            randomLevelBestScoreInfo = new Dictionary<LEVEL_OF_DIFFICULTY, List<BestScoreInfo>>(),

            noticeMessageNoticed = new List<NOTICE_MESSAGE>(),
            noticedAchievementList = new List<AchievementID>(),
            earnedAchievementList = new List<AchievementID>(),
            shouldNoticeAchievementList = new List<AchievementID>(),

            enableStageList = new List<StageID>(),
            enableGameModeList = new List<UI_SCENE_STATE>(),
            clearedStageList = new List<StageID>(),
			enableCharacterList = new List<CHARACTER>(),
            enableRandomLevel = new List<LEVEL_OF_DIFFICULTY>(),
            enableTrackEpisode = new List<EpisodeID>(),
            enableHiddenTrack = new List<EpisodeID>(),
			
			lastClearedStage = QuameZa.Data.RHData.GetID(1, 1, 1),
            shouldNoticeTrackAchievement = new Dictionary<string, bool>()
        };

        // A fresh profile starts with the two tutorial notices queued.
        playerInformation.shouldNotice_Notice.Add(NOTICE_MESSAGE.stageSelectTutorial);
        playerInformation.shouldNotice_Notice.Add(NOTICE_MESSAGE.inGameTutorial);

        // A new profile unlocks exactly one stage (1, 1, 1), the Episode mode and one character.
        playerInformation.enableStageList.Add(QuameZa.Data.RHData.GetID(1, 1, 1));
        playerInformation.enableGameModeList.Add(UI_SCENE_STATE.Episode);
		playerInformation.enableCharacterList.Add(CHARACTER.JULY_ANN);

		// The three episodes of channel 1 are enabled and also added to shouldNoticeNew_Track, so
		// all three start out flagged as new.
		playerInformation.enableTrackEpisode.Add(QuameZa.Data.RHData.GetID(1, 1));
        playerInformation.enableTrackEpisode.Add(QuameZa.Data.RHData.GetID(1, 2));
        playerInformation.enableTrackEpisode.Add(QuameZa.Data.RHData.GetID(1, 3));

        playerInformation.shouldNoticeNew_Track.Add(QuameZa.Data.RHData.GetID(1, 1));
        playerInformation.shouldNoticeNew_Track.Add(QuameZa.Data.RHData.GetID(1, 2));
        playerInformation.shouldNoticeNew_Track.Add(QuameZa.Data.RHData.GetID(1, 3));

        // Only master and sfx are set here: master at full volume (1) and sfx at three quarters
        // (0.75).
        playerInformation.volumeSettingInfo = new VolumeInfo
        {
            master = 1f,
            sfx = 0.75f,
        };
    }
}

/// <summary>
/// CompareTo looks only at score and ignores character, so two entries with equal scores compare as
/// 0. For example, 900 against 1200 returns -1, and List.Sort puts lower scores first.
/// </summary>
[System.Serializable]
public struct BestScoreInfo : System.IComparable<BestScoreInfo>
{
    public int score;
    public CHARACTER character;

    public int CompareTo(BestScoreInfo toCompare)
    {
        if (score > toCompare.score) {
            return 1;
        }
        else if (score < toCompare.score) {
            return -1;
        }

        return 0;
    }
}
