/*
 * Keeps the game's content data and the player's progress in one place and turns play results into
 * unlocks and pending notices. Construction reads a properties XML from Resources, which names the
 * content files, resource paths and the localized string file. That read also resolves the UI
 * language, loads the matching font holder and fills the song, stage, track, random and string
 * handlers. StageCleared, TrackCleared and RandomCleared update playerData.playerInformation
 * through the static unlock tables below and queue notice messages. The UI reads those notices and
 * later acknowledges them through the Check* methods. systemLanguage must be settled before
 * LoadXml runs, because both LoadLocale and LoadFontHolder read it.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using QuameZa.Data;

public class RHDataManager
{
#region static constants
    /// <summary>
    /// Resources path with no extension, relative to a Resources folder; it is loaded as a
    /// TextAsset by LoadXml(string).
    /// </summary>
    private const string GameXmlPath = "GameXml/GameProperties";
#endregion
#region members
    public RHSongHandler songHandler;
    public RHStageHandler stageHandler;
    public RHTrackHandler trackHandler;
    public RHRandomHandler randomHandler;
    public RHStringHandler stringHandler;
    public RHPlayerData playerData;
    public StageID avableStageID;
    private string stringXmlFileName;
    /// <summary>
    /// ParseHandlerInfo reads one element for each name here and keys the result by that name, and
    /// InitializeHandlers then looks up these exact keys, so the four lists must stay in step.
    /// </summary>
    private string[] InfoElementNameList = new string[] {"SongInfo", "StageInfo", "TrackInfo", "RandomInfo"};
    /// <summary>
    /// Maps a boss song ID to the episode whose hidden track opens when that song is cleared with
    /// Gold. UpdateReward_Hidden indexes this table for any song in songHandler.bossStageList, so
    /// every boss song ID needs a key here or the indexer throws.
    /// </summary>
    private Dictionary<string, EpisodeID> hiddenSongUnlock
        = new Dictionary<string, EpisodeID>()
        {
            {"0115", RHData.GetID(1, 3)},
            {"0215", RHData.GetID(2, 3)},
            {"0315", RHData.GetID(3, 3)},
        };
    
    /// <summary>
    /// Uses the same song ID keys as hiddenSongUnlock and gives the notice queued when that hidden
    /// track opens.
    /// </summary>
    private Dictionary<string, NOTICE_MESSAGE> hiddenSongUnlockMsg
        = new Dictionary<string, NOTICE_MESSAGE>()
        {
            {"0115", NOTICE_MESSAGE.hiddenSongOpened_Ann},
            {"0215", NOTICE_MESSAGE.hiddenSongOpened_Wayne},
            {"0315", NOTICE_MESSAGE.hiddenSongOpened_Lita},
        };
    
    /// <summary>
    /// Stage IDs are (channel, episode, stage); clearing one of these stages queues its tutorial
    /// notice until the player acknowledges it.
    /// </summary>
    private Dictionary<StageID, NOTICE_MESSAGE> tutorialUnlockStage
        = new Dictionary<StageID, NOTICE_MESSAGE>()
        {
            { RHData.GetID(1,1,5), NOTICE_MESSAGE.episodeSelectTutorial },
            { RHData.GetID(1,3,5), NOTICE_MESSAGE.channelSelectTutorial },
        };
    
    /// <summary>
    /// Clearing the last stage of episode 3 in each channel opens one extra UI mode; every value
    /// here needs an entry in modeUnlockMessageEnum.
    /// </summary>
    private Dictionary<StageID, UI_SCENE_STATE> modeUnlockStage
        = new Dictionary<StageID, UI_SCENE_STATE>()
        {
            { RHData.GetID(1,3,5), UI_SCENE_STATE.TrackPlay},
            { RHData.GetID(2,3,5), UI_SCENE_STATE.RandomPlay},
            { RHData.GetID(3,3,5), UI_SCENE_STATE.JukeBox},
        };
    
    private Dictionary<UI_SCENE_STATE,NOTICE_MESSAGE> modeUnlockMessageEnum
        = new Dictionary<UI_SCENE_STATE,NOTICE_MESSAGE>()
        {
            { UI_SCENE_STATE.TrackPlay, NOTICE_MESSAGE.trackPlayModeOpened},
            { UI_SCENE_STATE.RandomPlay, NOTICE_MESSAGE.randomPlayModeOpened},
            { UI_SCENE_STATE.JukeBox, NOTICE_MESSAGE.jukeBoxModeOpened},
        };
    
    /// <summary>
    /// Clearing the last stage of channel 2 or 3 opens one character; every value needs an entry in
    /// characterUnlockMessageEnum.
    /// </summary>
    private Dictionary<StageID, CHARACTER> characterUnlockStage
        = new Dictionary<StageID, CHARACTER>()
        {
            { RHData.GetID(2,3,5), CHARACTER.MC_WAYNE },
            { RHData.GetID(3,3,5), CHARACTER.SIMPLEY_LITA },
        };
    
    private Dictionary<CHARACTER, NOTICE_MESSAGE> characterUnlockMessageEnum
        = new Dictionary<CHARACTER, NOTICE_MESSAGE>()
        {
            { CHARACTER.MC_WAYNE, NOTICE_MESSAGE.characterOpened_Wayne },
            { CHARACTER.SIMPLEY_LITA, NOTICE_MESSAGE.characterOpened_Lita},
        };

    /// <summary>
    /// Clearing stage 5 of an episode in channels 2 and 3 opens that episode for track play. For
    /// example, clearing (2,1,5) enables episode (2,1). Every episode value needs a message in
    /// trackEpisodeUnlockMessageEnum.
    /// </summary>
    private Dictionary<StageID, EpisodeID> trackEpisodeUnlockStage
        = new Dictionary<StageID, EpisodeID>()
        {
            { RHData.GetID(2, 1, 5), RHData.GetID(2,1)},
            { RHData.GetID(2, 2, 5), RHData.GetID(2,2)},
            { RHData.GetID(2, 3, 5), RHData.GetID(2,3)},
            { RHData.GetID(3, 1, 5), RHData.GetID(3,1)},
            { RHData.GetID(3, 2, 5), RHData.GetID(3,2)},
            { RHData.GetID(3, 3, 5), RHData.GetID(3,3)},
        };
    
    private Dictionary<EpisodeID, NOTICE_MESSAGE> trackEpisodeUnlockMessageEnum
        = new Dictionary<EpisodeID, NOTICE_MESSAGE>()
        {
            { RHData.GetID(2,1), NOTICE_MESSAGE.trackPlay_WayneOpened_1 },
            { RHData.GetID(2,2), NOTICE_MESSAGE.trackPlay_WayneOpened_2},
            { RHData.GetID(2,3), NOTICE_MESSAGE.trackPlay_WayneOpened_3},
            { RHData.GetID(3,1), NOTICE_MESSAGE.trackPlay_LitaOpened_1 },
            { RHData.GetID(3,2), NOTICE_MESSAGE.trackPlay_LitaOpened_2},
            { RHData.GetID(3,3), NOTICE_MESSAGE.trackPlay_LitaOpened_3},
        };
    
    /// <summary>
    /// UnlockRandomLevel adds this list only for stage (2,3,5); its (3,3,5) branch adds Hard and
    /// Shuffle directly.
    /// </summary>
    private Dictionary<StageID, List<LEVEL_OF_DIFFICULTY>> randomLevelUnlockStage
        = new Dictionary<StageID, List<LEVEL_OF_DIFFICULTY>>()
        {
            { RHData.GetID(2, 3, 5), new List<LEVEL_OF_DIFFICULTY>() { LEVEL_OF_DIFFICULTY.Normal, LEVEL_OF_DIFFICULTY.Easy} },
            { RHData.GetID(3, 3, 5), new List<LEVEL_OF_DIFFICULTY>() { LEVEL_OF_DIFFICULTY.Hard, LEVEL_OF_DIFFICULTY.Shuffle} },
        };
    
    private Dictionary<LEVEL_OF_DIFFICULTY,NOTICE_MESSAGE> randomLevelUnlockMessageEnum
        = new Dictionary<LEVEL_OF_DIFFICULTY, NOTICE_MESSAGE>()
        {
            { LEVEL_OF_DIFFICULTY.Hard, NOTICE_MESSAGE.randomHard_ShuffleModeOpened },
        };

    /// <summary>
    /// Default has no entry here; LoadFontHolder sends Default and any other unlisted language to
    /// the English path.
    /// </summary>
    private Dictionary<SYSTEM_LANGUAGE, string> fontHolderResourceName
        = new Dictionary<SYSTEM_LANGUAGE, string>()
        {
            { SYSTEM_LANGUAGE.Korean, "Prefebs/GameCore/FontHolders/FontHolder_Kr" },
            { SYSTEM_LANGUAGE.English, "Prefebs/GameCore/FontHolders/FontHolder_En" },
            { SYSTEM_LANGUAGE.Japanese, "Prefebs/GameCore/FontHolders/FontHolder_Jp" },
        };


    /// <summary>
    /// SYSTEM_LANGUAGE.Default means the language is not yet known; CheckSystemLanguage replaces it
    /// with the device language during loading.
    /// </summary>
    public SYSTEM_LANGUAGE systemLanguage;
    public RHUI_FontHolder fontHolder;
    public GameObject fontHolderObject;
#endregion
#region constructors and destructors
    /// <summary>
    /// Creates empty handlers and player data, then loads everything from the properties XML. The
    /// language is left at Default, so the device is queried for it during LoadLocale.
    /// </summary>
    public RHDataManager()
    {
        systemLanguage = SYSTEM_LANGUAGE.Default;
        songHandler = new RHSongHandler();
        stageHandler = new RHStageHandler();
        trackHandler = new RHTrackHandler();
        randomHandler = new RHRandomHandler();
        stringHandler = new RHStringHandler();
        playerData = new RHPlayerData();
        avableStageID = new StageID();

        stringXmlFileName = string.Empty;
        LoadXml(GameXmlPath);
    }

    /// <summary>
    /// The caller's language is stored before LoadXml, so the device query is skipped unless
    /// Default is passed in.
    /// </summary>
    public RHDataManager(SYSTEM_LANGUAGE language)
    {
        systemLanguage = SYSTEM_LANGUAGE.Default;
        songHandler = new RHSongHandler();
        stageHandler = new RHStageHandler();
        trackHandler = new RHTrackHandler();
        randomHandler = new RHRandomHandler();
        stringHandler = new RHStringHandler();
        playerData = new RHPlayerData();
        avableStageID = new StageID();

        stringXmlFileName = string.Empty;
        systemLanguage = language;

        LoadXml(GameXmlPath);
    }

#endregion
#region switching functions
    public bool GetModeEnabled(UI_SCENE_STATE sceneState)
    {
        return (playerData.playerInformation.enableGameModeList.Contains(sceneState));
    }

    /// <summary>
    /// Rescans every tutorial entry, not only the stage just cleared. Any cleared stage whose
    /// tutorial message has not yet been acknowledged is queued.
    /// </summary>
    protected void UpdateTutorialState()
    {
        foreach(StageID stage in tutorialUnlockStage.Keys)
        {
            if( playerData.playerInformation.clearedStageList.Contains(stage) &&
                playerData.playerInformation.noticeMessageNoticed.Contains( tutorialUnlockStage[stage] ) == false)
            {
                var msg = tutorialUnlockStage[stage];
                playerData.playerInformation.shouldNotice_Notice.Add(msg);
            }
        }
    }

    /// <summary>
    /// Rescans only when the given stage is one of the tutorial trigger stages, so most stage
    /// clears skip the loop.
    /// </summary>
    protected void UpdateTutorialState(StageID stageID)
    {
        if(tutorialUnlockStage.ContainsKey(stageID))
        {
            UpdateTutorialState();
        }
    }

    /// <summary>
    /// The enableGameModeList check means each mode is added and announced once. A mode enabled by
    /// any other path is never announced here.
    /// </summary>
    protected void UpdateModeState()
    {
        foreach(StageID stage in modeUnlockStage.Keys)
        {
            if(playerData.playerInformation.clearedStageList.Contains(stage) &&
                    playerData.playerInformation.enableGameModeList.Contains(modeUnlockStage[stage]) == false)
            {
                var mode = modeUnlockStage[stage];
                playerData.playerInformation.enableGameModeList.Add(mode);
                playerData.playerInformation.shouldNotice_Notice.Add(modeUnlockMessageEnum[mode]);
            }
        }
    }

    /// <summary>
    /// Rescans only when the cleared stage is a mode trigger stage.
    /// </summary>
    protected void UpdateModeState(StageID stageID)
    {
        if(modeUnlockStage.ContainsKey(stageID))
        {
            UpdateModeState();
        }
    }

    /// <summary>
    /// Each newly opened episode gets three things: it is enabled for track play, a notice is
    /// queued, and it is marked new for the track list badge until CheckNewTrackState clears it.
    /// </summary>
    protected void UpdateTrackEpisode()
    {
        foreach(StageID stage in trackEpisodeUnlockStage.Keys)
        {
            if (playerData.playerInformation.clearedStageList.Contains(stage) &&
                    playerData.playerInformation.enableTrackEpisode.Contains(trackEpisodeUnlockStage[stage]) == false)
            {
                var episodeID = trackEpisodeUnlockStage[stage];
                var msg = trackEpisodeUnlockMessageEnum[episodeID];

                playerData.playerInformation.enableTrackEpisode.Add(episodeID);
                playerData.playerInformation.shouldNotice_Notice.Add(msg);
                playerData.playerInformation.shouldNoticeNew_Track.Add(episodeID);
            }
        }
    }

    /// <summary>
    /// Rescans only when the cleared stage opens a track episode.
    /// </summary>
    protected void UpdateTrackEpisode(StageID stageID)
    {
        if (trackEpisodeUnlockStage.ContainsKey(stageID))
        {
            UpdateTrackEpisode();
        }
    }
    
    /// <summary>
    /// Same pattern as UpdateModeState: a character is added and announced only when its stage is
    /// cleared and the character is not already enabled.
    /// </summary>
    protected void UpdateCharacterState()
    {
        foreach(StageID stage in characterUnlockStage.Keys)
            {
            if( playerData.playerInformation.clearedStageList.Contains(stage) &&
                    playerData.playerInformation.enableCharacterList.Contains(characterUnlockStage[stage]) == false)
            {
                var character = characterUnlockStage[stage];
                playerData.playerInformation.enableCharacterList.Add(character);
                playerData.playerInformation.shouldNotice_Notice.Add(characterUnlockMessageEnum[character]);
            }
        }
    }

    /// <summary>
    /// Rescans only when the cleared stage unlocks a character.
    /// </summary>
    protected void UpdateCharacterState(StageID stageID)
    {
        if (characterUnlockStage.ContainsKey(stageID))
        {
            UpdateCharacterState();
        }
    }
    
    /// <summary>
    /// Returns the stage recorded by SetLastPlayedStage, which StageCleared calls with every
    /// cleared stage.
    /// </summary>
    public StageID GetLastPlayedStage()
    {
        return playerData.playerInformation.lastClearedStage;
    }

    public void SetLastPlayedStage(StageID stageID)
    {
        playerData.playerInformation.lastClearedStage = stageID;
    }

    public VolumeInfo GetVolumeInfo()
    {
        return playerData.playerInformation.volumeSettingInfo;
    }

    public void SetVolumeInfo(VolumeInfo volumeInfo)
    {
        playerData.playerInformation.volumeSettingInfo = volumeInfo;
    }

    /// <summary>
    /// Builds a new VolumeInfo from the two levels and hands it to the other overload, which
    /// replaces the stored settings.
    /// </summary>
    public void SetVolumeInfo(float masterVolume, float sfxVolume)
    {
        var volumeInfo = new VolumeInfo();
        volumeInfo.master = masterVolume;
        volumeInfo.sfx = sfxVolume;
        SetVolumeInfo(volumeInfo);
    }

    /// <summary>
    /// Moves a message from pending to acknowledged. If the message is not pending, nothing is
    /// recorded, so the acknowledged list only gains messages that were queued.
    /// </summary>
    public void CheckNoticeMessage_Noticed(NOTICE_MESSAGE messageType)
    {
        if(playerData.playerInformation.shouldNotice_Notice.Contains(messageType))
        {
            playerData.playerInformation.noticeMessageNoticed.Add(messageType);
            playerData.playerInformation.shouldNotice_Notice.Remove(messageType);
        }
    }
    
    /// <summary>
    /// Returns the pending list held by the player information itself, so any change the caller
    /// makes edits the real queue.
    /// </summary>
    public List<NOTICE_MESSAGE> GetNoticeList()
    {
        return playerData.playerInformation.shouldNotice_Notice;
    }
    
    /// <summary>
    /// Falls back to the enum name when no localized string exists. For example, an unlocalized
    /// NOTICE_MESSAGE.requestReview returns "requestReview".
    /// </summary>
    public string GetNoticeMessage(NOTICE_MESSAGE messageType)
    {
        if(stringHandler.noticeMessageDict.ContainsKey(messageType))
        {
            return stringHandler.noticeMessageDict[messageType];
        }
        else
        {
            return messageType.ToString();
        }
    }

    public bool GetEnableCharacter(CHARACTER character)
    {
        return playerData.playerInformation.enableCharacterList.Contains(character);
    }

    /// <summary>
    /// The episode ID is built as (channel, episode), the same key form used for
    /// shouldNoticeNew_JukeBox entries.
    /// </summary>
    public bool GetNewJukeBoxState(int channel, int episode)
    {
        return playerData.playerInformation.shouldNoticeNew_JukeBox.Contains(RHData.GetID(channel, episode));
    }

    public void CheckNewJukeBoxState(int channel, int episode)
    {
        // List.Remove returns false and changes nothing when the episode is not flagged.
        playerData.playerInformation.shouldNoticeNew_JukeBox.Remove(RHData.GetID(channel, episode));
    }
    
    public void SaveData()
    {
        playerData.Save();
    }
#endregion

#region private and protected functions
    /// <summary>
    /// The order matters. LoadLocale resolves systemLanguage and sets stringXmlFileName,
    /// LoadFontHolder needs the resolved language, and InitializeHandlers needs stringXmlFileName.
    /// Calling them out of order would load the wrong or empty string file.
    /// </summary>
    protected void LoadXml(TextAsset gamePropertiesXml)
    {
        var docReference = new XmlDocument();

        docReference.LoadXml(gamePropertiesXml.text);

        var infoDict = new Dictionary<string, string>();
        var resourcePath = new Dictionary<string, string>();

        infoDict = ParseHandlerInfo(docReference);
        resourcePath = ParseResourcesPath(docReference);
        LoadLocale(docReference);
        LoadFontHolder();

        InitializeHandlers(infoDict, resourcePath);
    }

    protected void LoadXml(string Path)
    {
        // Resources.Load returns null when no TextAsset exists at the path.
        var asset = Resources.Load<TextAsset>(Path);
        LoadXml( asset );
    }
    
    /// <summary>
    /// Each language reads the File attribute of the first matching StringInfo element. Default and
    /// any unlisted language fall through to the English case.
    /// </summary>
    protected void LoadLocale(XmlDocument xml)
    {
        CheckSystemLanguage();

        switch(systemLanguage)
        {
            case SYSTEM_LANGUAGE.Korean:
                {
                    var node = xml.GetElementsByTagName("StringInfoKR")[0];
                    stringXmlFileName = node.Attributes["File"].Value;
                }
                break;

            case SYSTEM_LANGUAGE.Japanese:
                {
                    var node = xml.GetElementsByTagName("StringInfoJp")[0];
                    stringXmlFileName = node.Attributes["File"].Value;
                }
                break;

            default:
            case SYSTEM_LANGUAGE.English:
                {
                    var node = xml.GetElementsByTagName("StringInfoEn")[0];
                    stringXmlFileName = node.Attributes["File"].Value;
                }
                break;
        }
        
    }

    /// <summary>
    /// The ResourcesPath element must carry both Note and MRSound attributes; the returned keys are
    /// the ones InitializeHandlers reads.
    /// </summary>
    protected Dictionary<string, string> ParseResourcesPath(XmlDocument xml)
    {
        var retDict = new Dictionary<string, string>();

        var node = xml.GetElementsByTagName("ResourcesPath")[0];
        retDict["Note"] = node.Attributes["Note"].Value;
        retDict["MRSound"] = node.Attributes["MRSound"].Value;
        return retDict;
    }

    /// <summary>
    /// For each name in InfoElementNameList, the File attribute of the first element with that tag
    /// is stored under the tag name, e.g. retDict["SongInfo"].
    /// </summary>
    protected Dictionary<string, string> ParseHandlerInfo(XmlDocument xml)
    {
        var retDict = new Dictionary<string, string>();

        foreach(string elem in InfoElementNameList)
        {
            var node = xml.GetElementsByTagName(elem)[0];
            retDict[elem] = node.Attributes["File"].Value;
        }

        return retDict;
    }

    /// <summary>
    /// The song handler's note and MR paths are set before any of the Load calls run. The string
    /// handler is loaded from the locale file chosen in LoadLocale.
    /// </summary>
    protected void InitializeHandlers(Dictionary<string, string> infoDict, Dictionary<string, string> ResourcePath)
    {
        songHandler.notePath = ResourcePath["Note"];
        songHandler.mrPath = ResourcePath["MRSound"];


        songHandler.LoadSongInfo(infoDict["SongInfo"]);
        stageHandler.LoadStageInfo(infoDict["StageInfo"]);
        trackHandler.LoadTrackInfo(infoDict["TrackInfo"]);
        randomHandler.LoadRandomInfo(infoDict["RandomInfo"]);
        stringHandler.LoadStringInfo(stringXmlFileName);
    }

    /// <summary>
    /// Replaces only the player data object with a freshly constructed RHPlayerData; the loaded
    /// handlers, language and font holder stay as they are.
    /// </summary>
    public void ReloadData()
    {
        playerData = new RHPlayerData();
    }

    /// <summary>
    /// Keeps a best-score table of fixed length per level. The new score is added and the list is
    /// sorted with BestScoreInfo's own ordering. The first entry is dropped and the rest reversed.
    /// If that ordering is ascending by score, [900,700,500,0,0] plus 600 becomes
    /// [0,0,500,600,700,900], then [0,500,600,700,900], then [900,700,600,500,0].
    /// </summary>
    public void RandomCleared(LEVEL_OF_DIFFICULTY level, int score, CHARACTER character)
    {
        var scoreList = GetRandomBestScores(level);

        var bestScoreinfo = new BestScoreInfo();
        bestScoreinfo.score = score;
        bestScoreinfo.character = character;
        scoreList.Add(bestScoreinfo);
        scoreList.Sort();
        scoreList.RemoveAt(0);
        scoreList.Reverse();

       playerData.playerInformation.randomLevelBestScoreInfo[level] = scoreList;

       // The achievement component lives on the object tagged DataSaver, and the combo and score
       // checks read the last result from RHSMainManager.Instance.stageResult, so that result must
       // be set before this call.
       var achivement = GameObject.FindWithTag("DataSaver").GetComponent<GameCenter.RHGameCenterAchievement>();
       achivement.CheckRandomClear(level, this);
       achivement.CheckCombo(RHSMainManager.Instance.stageResult.maxCombo, this);
       achivement.CheckScore(RHSMainManager.Instance.stageResult.score, this);

       // Each random level reports to its own leaderboard; any level without a case is not
       // reported.
       switch (level)
       {
           case LEVEL_OF_DIFFICULTY.Easy:
	           RHUI_SocialGameService.ReportScore(SOCIAL_LEADERBOARD_ID.lyJ0fEAIQKQ, score);
               break;

           case LEVEL_OF_DIFFICULTY.Normal:
	           RHUI_SocialGameService.ReportScore(SOCIAL_LEADERBOARD_ID.lyJ0fEAIQKg, score);
               break;

           case LEVEL_OF_DIFFICULTY.Hard:
	           RHUI_SocialGameService.ReportScore(SOCIAL_LEADERBOARD_ID.lyJ0fEAIQKw, score);
               break;

           case LEVEL_OF_DIFFICULTY.Shuffle:
	           RHUI_SocialGameService.ReportScore(SOCIAL_LEADERBOARD_ID.lyJ0fEAIQLA, score);
               break;
       }

    }

    /// <summary>
    /// Creates the level's list when it is absent. An empty list is replaced with five placeholder
    /// entries whose character is Default, and the method calls itself once more, which now returns
    /// at the Count check. The list returned is the stored one, not a copy.
    /// </summary>
    public List<BestScoreInfo> GetRandomBestScores(LEVEL_OF_DIFFICULTY level)
    {
        if (playerData.playerInformation.randomLevelBestScoreInfo.ContainsKey(level) == false)
        {
            playerData.playerInformation.randomLevelBestScoreInfo[level] = new List<BestScoreInfo>();
        }

        var scoreList = playerData.playerInformation.randomLevelBestScoreInfo[level];

        if (scoreList.Count <= 0)
        {
            var buffList = new List<BestScoreInfo>();
            for(int iter = 0; iter < 5; ++iter)
            {
                buffList.Add(new BestScoreInfo() { character = CHARACTER.Default });
            }
            playerData.playerInformation.randomLevelBestScoreInfo[level] = buffList;

            return GetRandomBestScores(level);
            
        }

        return scoreList;
    }

    public bool GetNewRandomState(LEVEL_OF_DIFFICULTY level)
    {
        return playerData.playerInformation.shouldNoticeNew_Random.Contains(level);
    }

    public bool GetRandomEnabled(LEVEL_OF_DIFFICULTY level)
    {
        return (playerData.playerInformation.enableRandomLevel.Contains(level));
    }

    /// <summary>
    /// The level is added to noticedNew_Random on every call, whether or not it was pending.
    /// </summary>
    public void CheckNewRandomState(LEVEL_OF_DIFFICULTY level)
    {
        if(playerData.playerInformation.shouldNoticeNew_Random.Contains(level))
        {
            playerData.playerInformation.shouldNoticeNew_Random.Remove(level);
        }

        playerData.playerInformation.noticedNew_Random.Add(level);
    }

    /// <summary>
    /// Iterates a copy because removing from the list being enumerated would throw
    /// InvalidOperationException.
    /// </summary>
    public void CheckNewRandomState()
    {
        foreach(var diff in new List<LEVEL_OF_DIFFICULTY>(playerData.playerInformation.shouldNoticeNew_Random))
        {
            playerData.playerInformation.shouldNoticeNew_Random.Remove(diff);
            playerData.playerInformation.noticedNew_Random.Add(diff);
        }
    }
    
    /// <summary>
    /// UpdateStageState must run before the mode, character, track and tutorial updates, because
    /// they test clearedStageList for this stage. UpdateAllAchievementGet runs after
    /// UpdateAchievementState so it sees the achievements just earned. Progress is saved last.
    /// </summary>
    public void StageCleared(StageID id, bool[] achieveEarned)
    {
        UpdateAchievementState(id, achieveEarned);
        UpdateStageState(id);
        UpdateModeState(id);
        UpdateCharacterState(id);
        UpdateTrackEpisode(id);
        UpdateAllAchievementGet();
        UpdateTutorialState(id);
        SetLastPlayedStage(id);
        UnlockRandomLevel(id);
        CheckReview(id);

        var achivement = GameObject.FindWithTag("DataSaver").GetComponent<GameCenter.RHGameCenterAchievement>();
        achivement.StroyAchievementCheck(this);
        achivement.CheckCombo(RHSMainManager.Instance.stageResult.maxCombo, this);
        achivement.CheckScore(RHSMainManager.Instance.stageResult.score, this);

        playerData.Save();
    }

    /// <summary>
    /// The review request is queued after clearing stage (2,1,1) unless the player has already
    /// acknowledged it.
    /// </summary>
    protected void CheckReview(StageID id)
    {
        if (IsSameStage(id, RHData.GetID(2, 1, 1)) && !playerData.playerInformation.noticeMessageNoticed.Contains(NOTICE_MESSAGE.requestReview))
            playerData.playerInformation.shouldNotice_Notice.Add(NOTICE_MESSAGE.requestReview);
    }

    /// <summary>
    /// The Easy check keeps Normal and Easy from being added twice. Hard and Shuffle are guarded by
    /// the state of their notice, not by enableRandomLevel, so they are added when that notice is
    /// neither pending nor acknowledged.
    /// </summary>
    protected void UnlockRandomLevel(StageID stageID)
    {
        if(IsSameStage( stageID, RHData.GetID(2, 3, 5)) &&
                !playerData.playerInformation.enableRandomLevel.Contains(LEVEL_OF_DIFFICULTY.Easy))
            playerData.playerInformation.enableRandomLevel.AddRange(randomLevelUnlockStage[stageID]);

        if(IsSameStage( stageID, RHData.GetID(3, 3, 5)) &&
                !playerData.playerInformation.noticeMessageNoticed.Contains(NOTICE_MESSAGE.randomHard_ShuffleModeOpened) &&
                !playerData.playerInformation.shouldNotice_Notice.Contains(NOTICE_MESSAGE.randomHard_ShuffleModeOpened))
        {
            playerData.playerInformation.enableRandomLevel.Add(LEVEL_OF_DIFFICULTY.Hard);
            playerData.playerInformation.enableRandomLevel.Add(LEVEL_OF_DIFFICULTY.Shuffle);

            playerData.playerInformation.shouldNoticeNew_Random.Add(LEVEL_OF_DIFFICULTY.Hard);
            playerData.playerInformation.shouldNoticeNew_Random.Add(LEVEL_OF_DIFFICULTY.Shuffle);

            playerData.playerInformation.shouldNotice_Notice.Add(NOTICE_MESSAGE.randomHard_ShuffleModeOpened);
        }
    }
    
    /// <summary>
    /// The stage must exist in stageInfoData or the indexer throws. Each achievement ID is the
    /// stage ID plus its index in the stage's achievement array. notDisplayed stays true until
    /// CheckStoryAchievementInfo moves the ID into noticedAchievementList.
    /// </summary>
    public List<AchievementInfo> GetStoryAchievementInfo(int channel, int episode, int stage)
    {
        var retList = new List<AchievementInfo>();

        var id = RHData.GetID(channel, episode, stage);
        var stageInfo = stageHandler.stageInfoData[id];

        {
            for(int iter = 0; iter < stageInfo.achievements.Length; ++iter)
            {
                var category = stageInfo.achievements[iter].category;
                var value = stageInfo.achievements[iter].value;
                var retVal = new AchievementInfo();

                var achievementID = RHData.GetID(channel, episode, stage, iter);

                var transString = stringHandler.GetAchievementString(category, value);
                
                retVal.title = transString;
                retVal.category = category;
                retVal.value = value;
                retVal.earned = (playerData.playerInformation.earnedAchievementList.Contains(achievementID)) ? true : false;
                retVal.notDisplayed = (playerData.playerInformation.noticedAchievementList.Contains(achievementID)) ? false : true;

                retList.Add(retVal);
            }

        }
                
        return retList;
    }

    /// <summary>
    /// Assumes three achievements per stage, with IDs (stage, 0), (stage, 1) and (stage, 2); the
    /// result is 0 to 3.
    /// </summary>
    public int GetEarnedAchievementCount(StageID stageID)
    {
        int count = 0;
        for(int iter = 0; iter < 3; ++iter)
        {
            var achievementID = RHData.GetID(stageID, iter);

            count += (playerData.playerInformation.earnedAchievementList.Contains(achievementID)) ? 1 : 0;
        }
        return count;
    }


    /// <summary>
    /// Counts the stage's achievements still waiting to be shown, using the same three IDs as
    /// GetEarnedAchievementCount.
    /// </summary>
    public int GetShouldNoticeCount(StageID stageID)
    {
        int count = 0;
        for(int iter = 0; iter < 3; ++iter)
        {
            var achievementID = RHData.GetID(stageID, iter);
            
            count += (playerData.playerInformation.shouldNoticeAchievementList.Contains(achievementID)) ? 1 : 0;
        }
        return count;
    }

    /// <summary>
    /// achieveEarned needs at least three elements. A first-time earn records the achievement and
    /// queues it for display. An achievement that was earned before but never shown is queued
    /// again.
    /// </summary>
    protected void UpdateAchievementState(StageID stageID, bool[] achieveEarned)
    {
        for(int iter = 0; iter < 3; ++iter)
        {
            if(achieveEarned[iter])
            {
                var retID = RHData.GetID(stageID, iter);

                if(playerData.playerInformation.earnedAchievementList.Contains(retID) == false)
                {
                    AddNewAchievement(retID);
                }
                else if(playerData.playerInformation.noticedAchievementList.Contains(retID) == false)
                {
                    NoticeAchievement(retID);
                }
            }
        }
    }

    /// <summary>
    /// Stops at the first missing achievement by breaking both loops. An empty stageList leaves
    /// flag true, and so does a stageList where every stage has all three achievements.
    /// </summary>
    protected void UpdateAllAchievementGet()
    {
        var flag = true;
        foreach(StageID id in stageHandler.stageList)
        {
            for(int iter = 0; iter < 3; ++iter)
            {
                var achievementID = RHData.GetID(id, iter);
                if(!playerData.playerInformation.earnedAchievementList.Contains(achievementID))
                {
                    flag = false;
                    break;
                }
            }

            if(!flag)
            {
                break;
            }
        }

        if(flag && !playerData.playerInformation.noticeMessageNoticed.Contains(NOTICE_MESSAGE.allAchievementClear))
        {
            playerData.playerInformation.shouldNotice_Notice.Add(NOTICE_MESSAGE.allAchievementClear);
        }
    }

    public bool GetEnableStage(StageID stageID)
    {
        return playerData.playerInformation.enableStageList.Contains(stageID);
    }

    /// <summary>
    /// Marks the stage's pending achievements as shown; achievements not pending are left alone.
    /// </summary>
    public void CheckStoryAchievementInfo(StageID stageID)
    {
        for(int iter = 0; iter < 3; ++iter)
        {
            var achievementID = RHData.GetID(stageID, iter);
            if(playerData.playerInformation.shouldNoticeAchievementList.Contains(achievementID))
            {
                playerData.playerInformation.shouldNoticeAchievementList.Remove(achievementID);
                playerData.playerInformation.noticedAchievementList.Add(achievementID);
            }
        }
    }
    
    protected void AddNewAchievement(AchievementID achieveID)
    {
        playerData.playerInformation.earnedAchievementList.Add(achieveID);
        NoticeAchievement(achieveID);
    }

    protected void NoticeAchievement(AchievementID achieveID)
    {
        playerData.playerInformation.shouldNoticeAchievementList.Add(achieveID);
    }

    /// <summary>
    /// Enables the stage after this one and records this one as cleared, each only once. For
    /// (3,3,5), GetNextStage returns the same ID, so the stage itself is what gets enabled.
    /// </summary>
    protected void UpdateStageState(StageID id)
    {
        if (!playerData.playerInformation.enableStageList.Contains(GetNextStage(id)))
        {
            playerData.playerInformation.enableStageList.Add(GetNextStage(id));
        }
        if (!playerData.playerInformation.clearedStageList.Contains(id))
        {
            playerData.playerInformation.clearedStageList.Add(id);
        }
    }

    /// <summary>
    /// Compares channel, then episode, then stage, and returns true only when source is strictly
    /// later. For example, (2,1,1) against (1,3,5) is true, and equal IDs give false.
    /// </summary>
    protected bool isLaterStage(StageID source, StageID target)
    {
        if(source.channel < target.channel) return false;
        if(source.channel > target.channel) return true;
        if(source.episode < target.episode) return false;
        if(source.episode > target.episode) return true;
        if(source.stage <= target.stage) return false;

        return true;
    }

    /// <summary>
    /// Compares the three fields one by one rather than relying on StageID's own equality.
    /// </summary>
    protected bool IsSameStage(StageID source, StageID target)
    {
        if(source.channel == target.channel &&
               source.episode == target.episode &&
               source.stage == target.stage)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Assumes five stages per episode, three episodes per channel and three channels. (1,2,4)
    /// becomes (1,2,5), (1,3,5) becomes (2,1,1), and (3,3,5) has no successor and is returned
    /// unchanged.
    /// </summary>
    protected StageID GetNextStage(StageID stageID)
    {
        StageID retVal = new StageID();
        retVal.channel = stageID.channel;
        retVal.episode = stageID.episode;
        retVal.stage = stageID.stage;

        if (retVal.stage < 5)
            retVal.stage += 1;
        else if (retVal.episode < 3)
        {
            retVal.episode += 1;
            retVal.stage = 1;
        }
        else if (retVal.channel < 3)
        {
            retVal.channel += 1;
            retVal.episode = 1;
            retVal.stage = 1;
        }
        
        return retVal;
    }

    /// <summary>
    /// Asks an Android Java object for the device language and parses the returned string as a
    /// SYSTEM_LANGUAGE name. Enum.Parse throws ArgumentException when the string matches no member.
    /// </summary>
    private void CheckSystemLanguage()
    {
        if(systemLanguage == SYSTEM_LANGUAGE.Default)
        {
            var jo = new AndroidJavaObject("com.syrarix.systemlang.MainActivity");
            systemLanguage = ( SYSTEM_LANGUAGE ) System.Enum.Parse( typeof( SYSTEM_LANGUAGE ), jo.Call<string> ("GetSystemLang"));
        }
        
    }

    /// <summary>
    /// Loads the font holder prefab for the resolved language, keeping both the GameObject and its
    /// RHUI_FontHolder component. It then calls MakeDict on that component.
    /// </summary>
    public void LoadFontHolder()
    {
        switch(systemLanguage)
        {
            case SYSTEM_LANGUAGE.Korean:
                {
                    fontHolderObject = Resources.Load<GameObject>(fontHolderResourceName[SYSTEM_LANGUAGE.Korean]);
                    fontHolder = fontHolderObject.GetComponent<RHUI_FontHolder>();
                }
                break;

            case SYSTEM_LANGUAGE.Japanese:
                {
                    fontHolderObject = Resources.Load<GameObject>(fontHolderResourceName[SYSTEM_LANGUAGE.Japanese]);
                    fontHolder = fontHolderObject.GetComponent<RHUI_FontHolder>();
                }
                break;
            default:
            case SYSTEM_LANGUAGE.English:
                {
                    fontHolderObject = Resources.Load<GameObject>(fontHolderResourceName[SYSTEM_LANGUAGE.English]);
                    fontHolder = fontHolderObject.GetComponent<RHUI_FontHolder>();
                }
                break;
        }
        fontHolder.MakeDict();
    }

    /// <summary>
    /// A medal is replaced only by a state with a greater enum value, and only then is the track
    /// flagged for notice. The hidden-track reward is checked with this run's state, not the stored
    /// best.
    /// </summary>
    public void TrackCleared(string songID, TRACK_ACHIEVEMENT state)
    {
        if(playerData.playerInformation.medalInfo.ContainsKey(songID) == false)
        {
            playerData.playerInformation.medalInfo[songID] = TRACK_ACHIEVEMENT.None;
        }

        if(playerData.playerInformation.shouldNoticeTrackAchievement.ContainsKey(songID) == false)
        {
            playerData.playerInformation.shouldNoticeTrackAchievement[songID] = false;
        }

        if(state > playerData.playerInformation.medalInfo[songID])
        {
            playerData.playerInformation.medalInfo[songID] = state;
            playerData.playerInformation.shouldNoticeTrackAchievement[songID] = true;
        }

        UpdateReward_Hidden(songID, state);
        UpdateAllTrackGold();


        
        var achivement = GameObject.FindWithTag("DataSaver").GetComponent<GameCenter.RHGameCenterAchievement>();
        achivement.TrackCheck(this);
        achivement.CheckCombo(RHSMainManager.Instance.stageResult.maxCombo, this);
        achivement.CheckScore(RHSMainManager.Instance.stageResult.score, this);
    }

    /// <summary>
    /// Returns an empty list for episodes not yet opened. The handler's track list is copied first,
    /// because GetHiddenRemovedList removes items from the list it is given.
    /// </summary>
    public List<TrackPlayListInfo> GetTrackList(int channel, int episode)
    {
        var retList = new List<TrackPlayListInfo>();
        var episodeID = RHData.GetID(channel, episode);
        
        if (playerData.playerInformation.enableTrackEpisode.Contains(episodeID))
        {
            List<TrackPlayInfo> infoList = new List<TrackPlayInfo>(trackHandler.trackInfoData[episodeID]);

            if(playerData.playerInformation.enableHiddenTrack.Contains(episodeID) == false)
                {
                    infoList = GetHiddenRemovedList(infoList);
                }
            
            retList = GetTrackPlayListInfo(infoList);
        }

        return retList;
    }

    public bool GetNewTrackState(int channel, int episode)
    {
        return (playerData.playerInformation.shouldNoticeNew_Track.Contains(RHData.GetID(channel, episode)));
    }

    /// <summary>
    /// Clears the episode's new flag and records it as seen; Remove does nothing if the flag was
    /// not set.
    /// </summary>
    public void CheckNewTrackState(int channel, int episode)
    {
        var episodeID = RHData.GetID(channel, episode);
        playerData.playerInformation.shouldNoticeNew_Track.Remove(episodeID);
        playerData.playerInformation.noticedNew_Track.Add(episodeID);
    }

    /// <summary>
    /// Iterates a copy so entries can be removed from the real list inside the loop.
    /// </summary>
    public void CheckNewTrackState()
    {
        foreach (var cur in new List<EpisodeID>(playerData.playerInformation.shouldNoticeNew_Track))
        {
            playerData.playerInformation.shouldNoticeNew_Track.Remove(cur);
            playerData.playerInformation.noticedNew_Track.Add(cur);
        }
    }

    /// <summary>
    /// Reading a song's medal also stores a None entry for songs never played.
    /// </summary>
    public TRACK_ACHIEVEMENT GetTrackMedal(string songID)
    {
        if(playerData.playerInformation.medalInfo.ContainsKey(songID) == false)
        {
            playerData.playerInformation.medalInfo[songID] = TRACK_ACHIEVEMENT.None;
        }

        return playerData.playerInformation.medalInfo[songID];
    }

    /// <summary>
    /// Like GetTrackMedal, this stores a false entry for songs not seen before.
    /// </summary>
    public bool ShouldNoticeTrackMedal(string songID)
    {
        if(playerData.playerInformation.shouldNoticeTrackAchievement.ContainsKey(songID) == false)
        {
            playerData.playerInformation.shouldNoticeTrackAchievement[songID] = false;
        }
        
        return playerData.playerInformation.shouldNoticeTrackAchievement[songID];
    }

    public void CheckNoticeTrackMedal(string songID)
    {
        if(playerData.playerInformation.shouldNoticeTrackAchievement.ContainsKey(songID))
        {
            playerData.playerInformation.shouldNoticeTrackAchievement[songID] = false;
        }
    }

    /// <summary>
    /// Opens the episode's hidden track the first time its boss song is cleared with Gold. The
    /// episode is removed from noticedNew_Track and added to shouldNoticeNew_Track, so its "new"
    /// badge shows again even if it had been seen.
    /// </summary>
    protected void UpdateReward_Hidden(string songID, TRACK_ACHIEVEMENT state)
    {
        if(songHandler.bossStageList.Contains(songID) &&
               state == TRACK_ACHIEVEMENT.Gold &&
               playerData.playerInformation.enableHiddenTrack.Contains(hiddenSongUnlock[songID]) == false)
        {
            playerData.playerInformation.enableHiddenTrack.Add(hiddenSongUnlock[songID]);
            playerData.playerInformation.shouldNotice_Notice.Add(hiddenSongUnlockMsg[songID]);
            playerData.playerInformation.noticedNew_Track.Remove(hiddenSongUnlock[songID]);
            playerData.playerInformation.shouldNoticeNew_Track.Add(hiddenSongUnlock[songID]);
        }
    }

    /// <summary>
    /// Every song in songInfoData needs a Gold medal entry. A song never played has no entry and
    /// fails the check; an empty song table passes. The all-clear notice is queued unless already
    /// acknowledged.
    /// </summary>
    protected void UpdateAllTrackGold()
    {
        var flag = true;
        foreach(var songID in songHandler.songInfoData.Keys)
        {
            if(playerData.playerInformation.medalInfo.ContainsKey(songID) == false)
            {
                flag = false;
                break;
            }
            else if(playerData.playerInformation.medalInfo[songID] != TRACK_ACHIEVEMENT.Gold)
            {
                flag = false;
                break;
            }
        }

        if(flag && !playerData.playerInformation.noticeMessageNoticed.Contains(NOTICE_MESSAGE.allClear_Track))
        {
            playerData.playerInformation.shouldNotice_Notice.Add(NOTICE_MESSAGE.allClear_Track);
        }
    }

    /// <summary>
    /// Walks from the end so RemoveAt does not shift items that are still to be visited. The
    /// argument itself is changed and returned.
    /// </summary>
    protected List<TrackPlayInfo> GetHiddenRemovedList(List<TrackPlayInfo> trackInfoList)
    {
        var retVal = trackInfoList;

        for(int iter = retVal.Count - 1; iter >= 0; --iter)
        {
            var songID = retVal[iter].id;
            if(songHandler.songInfoData[songID].hiddenSong)
            {
                retVal.RemoveAt(iter);
            }
        }

        return retVal;
    }

    /// <summary>
    /// Builds one display entry per track with its title from songInfoData and its stored medal.
    /// Every track ID must exist in songInfoData.
    /// </summary>
    protected List<TrackPlayListInfo> GetTrackPlayListInfo(List<TrackPlayInfo> trackPlayInfo)
    {
        var retList = new List<TrackPlayListInfo>();

        foreach(var cur in trackPlayInfo)
        {
            var curPlayListInfo = new TrackPlayListInfo();
            curPlayListInfo.songID = cur.id;
            curPlayListInfo.title = songHandler.songInfoData[cur.id].title;
            curPlayListInfo.achievement = GetTrackMedal(cur.id);
            retList.Add(curPlayListInfo);
        }

        return retList;
    }
#endregion
}
