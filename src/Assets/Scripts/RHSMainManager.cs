/*
 * Holds the game's global state behind a lazily created singleton: currency and experience
 * counters, the stage chosen for the next play, that play's result and item effects, and a
 * generated friend ranking. A play starts through StartStoryStage, StartTrackPlay or
 * StartRandomStage. Each resets per-play state, spends owned items, fills selectedStageInfo from
 * the data manager's stage and song tables, then loads a scene. GoResult or GoLobby ends the play
 * and returns to the lobby scene. Counters persist in PlayerPrefs via GAME_DATA_SAVE and
 * GAME_DATA_LOAD, user, character and item data go through dataMgr, and progress data goes through
 * dataManager.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

using System.IO;
using System;

public class RHSMainManager  {

	#region Variables
    public enum SCENE_CHANGE_ENUM {
        KAKAO_LOGO = 0,
        VILYL_LOGO,
        NEW_UPDATE,
        KAKAO_LOGIN,
        GAME_LOBBY,
        BUY_VINYL,
        OPTION,
        ACHIEVE,
        FRIEND,
        MESSAGE,
        CHA_SELECT,
        PET_SELECT,
        SHOP_STAGE_SELECT,
        MAIN_GAME
    }

    public enum SHOP_KIND_ENUM {
        VILYL = 0,
        COIN = 1,
        TICKET = 2
    }

    /// <summary>
    /// Assigned by the constructor and read by Instance.
    /// </summary>
    private static  RHSMainManager instance;
    /// <summary>
    /// Starting amounts; GAME_DATA_LOAD replaces them with saved values when present and keeps
    /// these values otherwise.
    /// </summary>
    public int iVINYL_POINT = 5;
    public int iCOIN_POINT = 10;
    public int iTICKET_POINT = 10;

    public int iUSER_NOW_EXP;
    public int iUSER_LEVEL = 1;
    public int iUSER_TOT_EXP = 0;
    public int iUSER_BEST_SCORE;
    public bool gameDataLoaded;

    /// <summary>
    /// Eight slots, matching the 0x8 loops in GAME_DATA_SAVE and GAME_DATA_LOAD.
    /// </summary>
    public int[] iUSER_ITEM_INVEN = new int[]{2,4,6,8,10,12,14,16};

    public int iCHARACTER_LEVEL = 1;	// 레벨 1~ 30;

	public SelectedStageInfo selectedStageInfo = new SelectedStageInfo();

    public RHUserInfo userInfo;
    public Dictionary<CHARACTER, RHCharacterInfo> charactersInfo;
    public Dictionary<MANAGER, RHManaerInfo> managersInfo;
    public Dictionary<ITEM, RHItemInfo> itemsInfo;

	/// <summary>
	/// One entry per shop slot, created and filled by ShopItemInfoInit.
	/// </summary>
	public ITEM_STATE[] shop_item_Info = new ITEM_STATE[0x8];
	public STAGE_RESULT stageResult = new STAGE_RESULT();
	public StageStatus stageStatus = new StageStatus();
	public GAME_STATE gameState = GAME_STATE.LOAD_COMPLETE;
	/// <summary>
	/// While true, StoreStageStatus logs each item it stores.
	/// </summary>
	public bool isDebug = true;
	public MAIN_STATE mainState = MAIN_STATE.LOBBY;

	public bool isBoosStage = false;
	public int selectedStage = 0;

    public SceneInfo sceneInfo = new SceneInfo();
    public RHMainDatabase dataMgr = new RHMainDatabase();
    public RHItemDataBase itemDataMgr = new RHItemDataBase();

    public RHDataManager dataManager = new RHDataManager();

    public string pathForNotes;
    public string pathForSoundFile;

    public Rect ratioRect;

	#endregion Variables

	#region FriendInfo

	/// <summary>
	/// Filled with 30 generated entries by the constructor; GetRankList works on a copy, so the
	/// player entry never lands in this list.
	/// </summary>
	public List<FriendInfo> friendsList;
	
	// 테스트
	public FriendInfo myInfo = new FriendInfo();
	/// <summary>
	/// One ranking row; GetNewRank and GetRankList create these.
	/// </summary>
	public class FriendInfo {
		public int level;
		public int bestScore;
		public float lastSent_Vinyl;
		public float lastSent_Ticket;
		public string name;
		public string photoName;
    };	
	#endregion FriendInfo

    /// <summary>
    /// GoLobby sets this true and GoResult sets it false, so it tells whether the last play ended
    /// without a result.
    /// </summary>
    public bool playAborted = false;

    private static string gamePropertiesXmlPath = "GameXml/GameProperties";


    // Debug
    public bool debug_ResetSavingData = false;
    public bool debug_AutoPlay = false;
    public bool debug_DebugMessage = false;

    public bool debug_UnlockAllStages = false;

    public bool uiManagerLoaded;



	/// <summary>
	/// A second construction logs an error and returns before loading anything, leaving the first
	/// instance in place. instance is assigned before the database Init calls. Any Instance access
	/// during the rest of construction therefore returns this object instead of starting another
	/// construction.
	/// </summary>
	public RHSMainManager() {		
        pathForSoundFile = @"Sound/MR/";
        pathForNotes = @"XML/";

        if (instance != null)
        {
            Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
            return;
        }
        else
        {
            instance = this;
        }

        dataMgr.Init();
        itemDataMgr.Init();
        userInfo = dataMgr.userInfo;
        charactersInfo = dataMgr.charactersInfo;
        managersInfo   = dataMgr.managersInfo;
        itemsInfo      = itemDataMgr.itemsInfo;

		// 게임정보 불러오기
		GAME_DATA_LOAD();

		friendsList = GetNewRank(30);

		// Overwrites the character level that GAME_DATA_LOAD has just read.
		iCHARACTER_LEVEL = 30;

		// Uses the rect CameraRatio supplies when it reports a change, otherwise the full viewport
		// (0, 0, 1, 1).
		QuameZa.CameraRatio cr = new QuameZa.CameraRatio();
		if( cr.needToChangeRatio ) {
			ratioRect = cr.ratioRect;
		} else {
			ratioRect = new Rect(0, 0, 1, 1);
		}

        // Deletes a file with a fixed name in the parent folder of Application.dataPath, if it
        // exists.
        string obbPath = Path.GetDirectoryName(Application.dataPath);
        obbPath = System.IO.Path.Combine(obbPath ,"main.6.com.melveno.radiohammer1.obb");
        if (File.Exists(obbPath)) File.Delete(obbPath);
	
	}


	public void ChangeGameState( GAME_STATE state)
	{
		if(gameState != state)
		{
			gameState = state;
		}
	}

    /// <summary>
    /// Copies only the score, max combo and the five judgement counts; lastCombo, comboStains and
    /// the box item counts are not carried over.
    /// </summary>
    public PlayResult GetPlayResult()
    {
        return new PlayResult() { score=stageResult.score, maxCombo=stageResult.maxCombo, perpect=stageResult.perpect, great=stageResult.great, good=stageResult.good, bad=stageResult.bad, miss=stageResult.miss };
    }

  
	/// <summary>
	/// The first access runs the constructor, which stores itself in instance; later accesses
	/// return that object.
	/// </summary>
	public static RHSMainManager Instance
	{
		get {
			if (instance == null) new RHSMainManager();
			return instance;
		}
	}

	private int NowScene;

	public int NOW_SCENE {
		get { return NowScene; }
		set { NowScene = value; }
	}

	/// <summary>
	/// Loads a scene by build index, not by name.
	/// </summary>
	public void SceneChange(int SceneNum)
	{
		Application.LoadLevel (SceneNum);  
	}

    /// <summary>
    /// Shows the first entry from GetRandomBestScores, so that list needs at least one element. The
    /// format adds group separators: 1234567 becomes "1,234,567" under a culture that uses commas.
    /// </summary>
    public RandomStageInfo GetRandomStageInfo(LEVEL_OF_DIFFICULTY difficulty)
    {
        RandomStageInfo randomStageInfo = new RandomStageInfo();
        
        int bestScore = dataManager.GetRandomBestScores(difficulty)[0].score;
        randomStageInfo.bestScore = string.Format("{0:N0}", bestScore);

        // A difficulty not listed here leaves trackCount unset.
        switch (difficulty)
        {
            case LEVEL_OF_DIFFICULTY.Easy:
            case LEVEL_OF_DIFFICULTY.Normal:
            case LEVEL_OF_DIFFICULTY.Hard:
                randomStageInfo.trackCount = "3 Tracks";
                break;
            case LEVEL_OF_DIFFICULTY.Shuffle:
                randomStageInfo.trackCount = "5 Tracks";
                break;
        }

        return randomStageInfo;
    }

    /// <summary>
    /// Returns a new list holding the friends plus a player entry built from iUSER_BEST_SCORE and
    /// iUSER_LEVEL, sorted by best score, highest first.
    /// </summary>
    public List<FriendInfo> GetRankList() {

		List<FriendInfo> rankedList = new List<FriendInfo>(friendsList);
		FriendInfo me = new FriendInfo();

		me.bestScore = iUSER_BEST_SCORE;
		me.name = "플레이어";
		me.level = iUSER_LEVEL;
		me.photoName = "FriendPhoto01";

		rankedList.Add (me);
		// List.Sort is not stable, so entries with equal scores can come out in any order.
		rankedList.Sort (new Comparison<FriendInfo>(rankCompare));

		return rankedList;
	}
	
	/// <summary>
	/// Builds num friends with random level, score, send times and name.
	/// </summary>
	private List<FriendInfo> GetNewRank(int num){
		string[] arrayPhoto = {"FriendPhoto01",
							   "FriendPhoto02",
							   "FriendPhoto03",
							   "FriendPhoto04",
							   "FriendPhoto05"};
		string[] arrayName = {"별빛소녀",
				   			  "리듬왕",
							   "박하늘",
							   "음악사랑",
							   "비트요정"};
		List<FriendInfo> returnList = new List<FriendInfo>();
		for(int i=0; i<num; ++i){
			FriendInfo info = new FriendInfo();
			// The int overload excludes the maximum, so levels run from 1 to 30.
			info.level = UnityEngine.Random.Range(1, 31);
			// The upper bound grows with level; at level 2 the score falls in 25000 to 29999.
			info.bestScore = UnityEngine.Random.Range(25000, 15000 * info.level);
			info.lastSent_Vinyl = UnityEngine.Random.Range(0f, 24f);
			info.lastSent_Ticket = UnityEngine.Random.Range(0f, 24f);
			
			// One index picks both name and photo, so each name always comes with the same photo.
			int tmpRan = UnityEngine.Random.Range(0, arrayName.Length);
			info.name = arrayName[tmpRan];
			info.photoName = arrayPhoto[tmpRan];
			returnList.Add(info);
		}
		return returnList;
	}

	/// <summary>
	/// Sorts descending: scores 50000 and 30000 give -1, which puts the 50000 entry first.
	/// </summary>
	private int rankCompare(FriendInfo info01, FriendInfo info02){
		if(info01.bestScore > info02.bestScore){
			return -1;
		} else if(info02.bestScore > info01.bestScore){
			return 1;
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Recreates all eight slots with their slot index, then gives each a price, one effect field,
	/// a name and a description. All other effect fields stay at 0.
	/// </summary>
	public void ShopItemInfoInit(){
		int i = 0;
		for( i=0; i<0x8; ++i ) {
			shop_item_Info[i] = new ITEM_STATE();
			shop_item_Info[i].iShopSlot = i;
		}

		shop_item_Info[ 0].iPriceCost = 700;
		shop_item_Info[ 1].iPriceCost = 900;
		shop_item_Info[ 2].iPriceCost = 1000;
		shop_item_Info[ 3].iPriceCost = 900;
		shop_item_Info[ 4].iPriceCost = 1000;
		shop_item_Info[ 5].iPriceCost = 1200;
		shop_item_Info[ 6].iPriceCost = 1500;
		shop_item_Info[ 7].iPriceCost = 1200;

		shop_item_Info[ 0].iHP_Regen = 1;
		shop_item_Info[ 1].fExpBonusRate = 1.0f;
		shop_item_Info[ 2].iComboShield = 3;
		shop_item_Info[ 3].iComboStart = 30;
		shop_item_Info[ 4].iFT_ComboBonus = 1;
		shop_item_Info[ 5].iFG_GainAdd = 1;
		shop_item_Info[ 6].iFG_StartBonus = 1;
		shop_item_Info[ 7].iFanLetter	  = 1;

		shop_item_Info[ 0].strName = "체력  회복";
		shop_item_Info[ 1].strName = "경험치 2배";
		shop_item_Info[ 2].strName = "콤보  방어";
		shop_item_Info[ 3].strName = "콤보  스타트";
		shop_item_Info[ 4].strName = "피버  콤보";
		shop_item_Info[ 5].strName = "피버  업";
		shop_item_Info[ 6].strName = "피버  스타트";
		shop_item_Info[ 7].strName = "팬레터 뽑기";

		shop_item_Info[ 0].strDescription = "일정 시간마다 스스로 체력을 회복.";
		shop_item_Info[ 1].strDescription = "획득 경험치가 2배로 늘어남.";
		shop_item_Info[ 2].strDescription = "Bad,Miss 발생 시 콤보가 유지됨(3회).";
		shop_item_Info[ 3].strDescription = "처음부터 30콤보 상태로 시작함.";
		shop_item_Info[ 4].strDescription = "피버 타임일 때는 콤보가 2개씩 상승.";
		shop_item_Info[ 5].strDescription = "피버 게이지를 더 많이 얻음.";
		shop_item_Info[ 6].strDescription = "피버 게이지가 가득 찬 상태로 시작.";
		shop_item_Info[ 7].strDescription = "무작위 아이템 효과 부여됨.";
	}

	/// <summary>
	/// Writes each counter under a key equal to its field name. Inventory goes under
	/// "iUSER_ITEM_INVEN0" to "iUSER_ITEM_INVEN7". iUSER_LEVEL and iUSER_NOW_EXP are not written.
	/// </summary>
	public void GAME_DATA_SAVE() {
		PlayerPrefs.SetInt("iVINYL_POINT", iVINYL_POINT );
		PlayerPrefs.SetInt("iCOIN_POINT", iCOIN_POINT );
		PlayerPrefs.SetInt("iTICKET_POINT", iTICKET_POINT);
		PlayerPrefs.SetInt("iUSER_TOT_EXP", iUSER_TOT_EXP);
		PlayerPrefs.SetInt("iCHARACTER_LEVEL", iCHARACTER_LEVEL);

		int i;
		for(i=0; i<0x8; ++i){
			PlayerPrefs.SetInt("iUSER_ITEM_INVEN"+ i, iUSER_ITEM_INVEN[i] );
		}

		PlayerPrefs.SetInt("iUSER_BEST_SCORE", iUSER_BEST_SCORE);

	}

	/// <summary>
	/// Each read passes the field's current value as the default, so a missing key keeps that
	/// value; on a first run vinyl stays 5.
	/// </summary>
	public void GAME_DATA_LOAD() {
		iVINYL_POINT = PlayerPrefs.GetInt("iVINYL_POINT", iVINYL_POINT);
		iCOIN_POINT = PlayerPrefs.GetInt("iCOIN_POINT", iCOIN_POINT);
		iTICKET_POINT = PlayerPrefs.GetInt("iTICKET_POINT", iTICKET_POINT);
		iUSER_TOT_EXP = PlayerPrefs.GetInt("iUSER_TOT_EXP", iUSER_TOT_EXP);
		iUSER_BEST_SCORE = PlayerPrefs.GetInt("iUSER_BEST_SCORE", iUSER_BEST_SCORE);
		iCHARACTER_LEVEL = PlayerPrefs.GetInt("iCHARACTER_LEVEL", iCHARACTER_LEVEL);
		
		int i;
		for(i=0; i<0x8; ++i){
			iUSER_ITEM_INVEN[i] = PlayerPrefs.GetInt("iUSER_ITEM_INVEN" + i, iUSER_ITEM_INVEN[i]);
		}
	}

    #region Routines

    /// <summary>
    /// Ends a finished play: records the result, saves all three stores, clears playAborted and
    /// returns to the lobby.
    /// </summary>
    public void GoResult()
    {
        mainState = MAIN_STATE.RESULT;
 
        // A max combo of 1 is stored as 0.
        if (this.stageResult.maxCombo == 1) this.stageResult.maxCombo = 0;
		// Two best scores are kept: this PlayerPrefs counter and userInfo.bestScore below, each
		// saved by its own store.
		if (stageResult.score > iUSER_BEST_SCORE) iUSER_BEST_SCORE = stageResult.score;

		// 게임 데이터 저장
		GAME_DATA_SAVE();

		if (stageResult.score > userInfo.bestScore) userInfo.bestScore = stageResult.score;
        dataMgr.SaveUserInfo();

        playAborted = false;

        dataManager.SaveData();

		// Time.timeScale goes back to 1 so the lobby runs at normal speed even if the play left it
		// changed.
		Application.LoadLevel ("Lobby_Renewal");
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Leaves a play without touching scores or saving anything.
    /// </summary>
    public void GoLobby()
    {
        playAborted = true;

        Application.LoadLevel ("Lobby_Renewal");
        Time.timeScale = 1.0f;
    }
    #endregion Routines

    #region Stages

    /// <summary>
    /// Each mode's start method calls this. It drops the previous selection and result, then
    /// StoreStageStatus spends items for the new play.
    /// </summary>
    void ResetGameStates()
    {
        selectedStageInfo = new SelectedStageInfo();

        stageResult = new STAGE_RESULT();

        mainState = MAIN_STATE.PLAYING;
        stageStatus = new StageStatus();
        StoreStageStatus();
    }

	/// <summary>
	/// Adds each ITEM value with an owned count above zero to usedItem once and lowers its count by
	/// one. One unit of each owned item type is thus spent per play: owned {A:2, B:0} gives
	/// usedItem [A] and counts {A:1, B:0}. SaveData then stores the lowered counts.
	/// </summary>
	void StoreStageStatus()
	{
        foreach (var item in System.Enum.GetValues(typeof(ITEM)))
        {
            if (userInfo.ownedItem.ContainsKey((ITEM)item) && userInfo.ownedItem[(ITEM)item] > 0)
            {
                if (isDebug) Debug.Log("StoredItem : " + ((ITEM)item).ToString());
                // itemsInfo needs an entry for every owned item type, or the indexer throws.
                stageStatus.usedItem.Add(itemsInfo[(ITEM)item]);

                userInfo.ownedItem[(ITEM)item] -= 1;
            }
        }

        stageStatus.character = userInfo.GetCharacterInfo();
        stageStatus.characterEnum = stageStatus.character.characterEnum;
        stageStatus.manager = userInfo.GetManagerInfo();
        stageStatus.managerEnum = stageStatus.manager.managerEnum;

        SaveData();
	}

    public void SaveData()
    {
        dataMgr.SaveUserInfo();
    }

    public void LoadData()
    {
        dataMgr.LoadUserInfo();
    }

    /// <summary>
    /// Clears only the result and does not call StoreStageStatus, so no items are spent again and
    /// the current stageStatus carries over.
    /// </summary>
    public void RestartStage()
    {
        stageResult = new STAGE_RESULT();

        Application.LoadLevel("Loading");
        Time.timeScale = 1.0f;
    }

    #region StoryMode Routines
    /// <summary>
    /// Resolves the stage, gathers its songs in stage order, and picks character and background
    /// from the channel. It then loads the tutorial or the loading scene.
    /// </summary>
    public void StartStoryStage(int channel, int episode, int stage)
    {
        ResetGameStates();

        CHARACTER character = CHARACTER.Default;
        MANAGER manager = MANAGER.Default;
        BACKGROUND background = BACKGROUND.Default;

        StageID stageID = QuameZa.Data.RHData.GetID(channel, episode, stage);

        StageInfo stageInfo = dataManager.stageHandler.stageInfoData[stageID];
        SongInfo[] songsInfo = new SongInfo[stageInfo.songIds.Length];
        for (int i = 0; i < stageInfo.songIds.Length; i++)
        {
            songsInfo[i] = dataManager.songHandler.songInfoData[stageInfo.songIds[i]];
        }

        // Only channels 1 to 3 are mapped; any other channel keeps the Default character and
        // background and leaves userInfo.characterSelect unchanged.
        switch (channel)
        {
            case 1:
                userInfo.characterSelect = CHARACTER.JULY_ANN;
                character = CHARACTER.JULY_ANN;
                // Only the first song's bossStage flag decides the boss background.
                background = songsInfo[0].bossStage ? BACKGROUND.CherryblossomBoss : BACKGROUND.Cherryblossom;
                break;
            case 2:
                userInfo.characterSelect = CHARACTER.MC_WAYNE;
                character = CHARACTER.MC_WAYNE;
                background = songsInfo[0].bossStage ? BACKGROUND.SpaceAttackBoss : BACKGROUND.SpaceAttack;
                break;
            case 3:
                userInfo.characterSelect = CHARACTER.SIMPLEY_LITA;
                character = CHARACTER.SIMPLEY_LITA;
                background = songsInfo[0].bossStage ? BACKGROUND.NightmareBoss : BACKGROUND.Nightmare;
                break;
        }

        selectedStageInfo.character = character;
        // charactersInfo must hold the chosen character, Default included when the channel is
        // unmapped.
        selectedStageInfo.manager = dataMgr.charactersInfo[character].defaultManager;
        selectedStageInfo.songInfo = songsInfo;
        selectedStageInfo.background = background;
        selectedStageInfo.sceneCount = stageInfo.sceneCount;
        selectedStageInfo.startSceneNumber = stageInfo.startSceneNumber;
        selectedStageInfo.stageID = stageID;
        selectedStageInfo.sceneState = UI_SCENE_STATE.Episode;

		selectedStageInfo.achievementInfoList = GetStoryAchievementInfo(channel, episode, stage);

        selectedStageInfo.dialogueAtStart = stageInfo.dialogueStart;
        selectedStageInfo.dialogueAtEnd = stageInfo.dialogueEnd;

        // Episode 1 of channel 1 goes to the tutorial scene instead of Loading.
        if (channel == 1 && episode == 1)
        {
            Application.LoadLevel("tutorial");
        }
        else
        {
            Application.LoadLevel("Loading");
        }
    }

    /// <summary>
    /// Both counts come from the same StageID built from the three numbers.
    /// </summary>
    public StoryPlayListInfo GetStoryArchivementCount(int channel, int episode, int stage, bool markAsDisplayed)
    {
        return new StoryPlayListInfo()
         {
             achievementCount = dataManager.GetEarnedAchievementCount(QuameZa.Data.RHData.GetID(channel, episode, stage)),
             notDisplayedCount = dataManager.GetShouldNoticeCount(QuameZa.Data.RHData.GetID(channel, episode, stage))
         };
    }

    public List<AchievementInfo> GetStoryAchievementInfo(int channel, int episode, int stage)
    {
        return dataManager.GetStoryAchievementInfo(channel, episode, stage);
    }

	public List<AchievementInfo> GetStoryAchievementInfo()
	{
		int channel = selectedStageInfo.stageID.channel;
		int episode = selectedStageInfo.stageID.episode;
		int stage = selectedStageInfo.stageID.stage;
		return GetStoryAchievementInfo(channel, episode, stage);
	}

    public void CheckStoryAchievementInfo(int channel, int episode, int stage)
    {
        StageID stageID = QuameZa.Data.RHData.GetID(channel, episode, stage);
        dataManager.CheckStoryAchievementInfo(stageID);
    }

    /// <summary>
    /// debug_UnlockAllStages skips the progress check and opens every stage.
    /// </summary>
    public bool GetStoryStageEnabled(int channel, int episode, int stage)
    {
        if (debug_UnlockAllStages) return true;

        return dataManager.GetEnableStage(QuameZa.Data.RHData.GetID(channel, episode, stage));
    }
    #endregion StoryMode Routines

    #region TrackPlay Routines
    /// <summary>
    /// Plays a single song as a one-scene stage with the chosen character.
    /// </summary>
    public void StartTrackPlay(CHARACTER character, string songID)
    {
        ResetGameStates();

        selectedStageInfo.character = character;
        selectedStageInfo.manager = dataMgr.charactersInfo[character].defaultManager;
        selectedStageInfo.songInfo =  new SongInfo[] { dataManager.songHandler.songInfoData[songID] };
        selectedStageInfo.background = selectedStageInfo.songInfo[0].backGround;
        // Boss songs start at scene 1; others get scene 1 to 5, since the int range excludes 6.
        selectedStageInfo.startSceneNumber = selectedStageInfo.songInfo[0].bossStage ? 1 : UnityEngine.Random.RandomRange(1, 6);
        selectedStageInfo.sceneCount = 1;
        selectedStageInfo.sceneState = UI_SCENE_STATE.TrackPlay;
		// trackInfoCache must hold songID, or the indexer throws.
		selectedStageInfo.trackPlayInfo = dataManager.trackHandler.trackInfoCache[songID];

        Application.LoadLevel("Loading");
    }

    public List<TrackPlayListInfo> GetTrackList(int channel, int episode)
    {
        return dataManager.GetTrackList(channel, episode);
    }

    public bool GetNewTrackState(int channel, int episode)
    {
        return dataManager.GetNewTrackState(channel, episode);
    }

    public void CheckNewTrackState(int channel, int episode)
    {
        dataManager.CheckNewTrackState(channel, episode);
    }

    public bool GetEnableCharacter(CHARACTER character)
    {
        return dataManager.GetEnableCharacter(character);
    }
    #endregion TrackPlay Routines

    #region RandomPlay Routines
    public bool GetNewRandomState(LEVEL_OF_DIFFICULTY level)
    {
        return dataManager.GetNewRandomState(level);
    }

    public void CheckNewRandomState(LEVEL_OF_DIFFICULTY level)
    {
        dataManager.CheckNewRandomState(level);
    }

    /// <summary>
    /// randomHandler picks the song ids, and each song becomes one scene.
    /// </summary>
    public void StartRandomStage(CHARACTER character, LEVEL_OF_DIFFICULTY difficulty)
    {
        ResetGameStates();

        List<SongInfo> songsInfo = new List<SongInfo>();

        List<string> songIds = dataManager.randomHandler.GetRandomSongIds(difficulty);
        foreach (string songId in songIds)
        {
            songsInfo.Add(dataManager.songHandler.songInfoData[songId]);
        }

        // If no case matches, this background and the start scene from the new SelectedStageInfo
        // remain.
        BACKGROUND background = BACKGROUND.Cherryblossom;

        switch (difficulty)
        {
            case LEVEL_OF_DIFFICULTY.Easy:
                background = BACKGROUND.Cherryblossom;
                // RandomRange(0, 2) returns 0 or 1, so the start scene is 1 or 3.
                selectedStageInfo.startSceneNumber = new[] { 1, 3 }[UnityEngine.Random.RandomRange(0, 2)];
                break;
            case LEVEL_OF_DIFFICULTY.Normal:
                background = BACKGROUND.SpaceAttack;
                selectedStageInfo.startSceneNumber = new[] { 1, 3 }[UnityEngine.Random.RandomRange(0, 2)];
                break;
            case LEVEL_OF_DIFFICULTY.Hard:
                background = BACKGROUND.Nightmare;
                selectedStageInfo.startSceneNumber = new[] { 1, 3 }[UnityEngine.Random.RandomRange(0, 2)];
                break;
            // Shuffle draws one of three backgrounds and always starts at scene 1.
            case LEVEL_OF_DIFFICULTY.Shuffle:
                BACKGROUND[] backgrounds = new BACKGROUND[]{
                    BACKGROUND.Cherryblossom,
                    BACKGROUND.SpaceAttack,
                    BACKGROUND.Nightmare
                };
                background = backgrounds[UnityEngine.Random.Range(0, backgrounds.Length)];
                selectedStageInfo.startSceneNumber = 1;
                break;
        }

        selectedStageInfo.character = character;
        selectedStageInfo.manager = dataMgr.charactersInfo[character].defaultManager;
        selectedStageInfo.background = background;
        selectedStageInfo.songInfo = songsInfo.ToArray();
        selectedStageInfo.sceneCount = songsInfo.Count;
        selectedStageInfo.sceneState = UI_SCENE_STATE.RandomPlay;
        selectedStageInfo.randomLevel = difficulty;

        Application.LoadLevel("Loading");
    }

    #endregion RandomPlay Routines

    #region JukeBox Routine

    public bool GetNewJukeBoxState(int channel, int episode)
    {
        return dataManager.GetNewJukeBoxState(channel, episode);
    }

    public void CheckNewJukeBoxState(int channel, int episode)
    {
        dataManager.CheckNewJukeBoxState(channel, episode);
    }
    #endregion JukeBox Routine

    #region Setting Routine
    public VolumeInfo GetVolumeInfo()
    {
        return dataManager.GetVolumeInfo();
    }

    public void SetVolumeInfo(VolumeInfo volumeInfo)
    {
        dataManager.SetVolumeInfo(volumeInfo);
    }

    public void SetVolumeInfo(float master, float sfx)
    {
        dataManager.SetVolumeInfo(master, sfx);
    }
    #endregion Setting Routine

    #region Stage Information Routines
    /// <summary>
    /// The jukebox shows the same list as track play.
    /// </summary>
    public List<TrackPlayListInfo> GetJukeboxList(int channel, int episode)
    {
        return GetTrackList(channel, episode);
    }

    /// <summary>
    /// Turns the data manager's enabled flag into a button state.
    /// </summary>
    public ACTIVE_BUTTON GetGameModeActive(UI_SCENE_STATE sceneState)
    {
        return dataManager.GetModeEnabled(sceneState) ? ACTIVE_BUTTON.Active : ACTIVE_BUTTON.Inactive;
    }

    public string GetRandomTipString()
    {
        return dataManager.stringHandler.GetRandomTipMessage();
    }

    /// <summary>
    /// Same lookups as StartStoryStage; an unknown stage or song id makes a dictionary indexer
    /// throw.
    /// </summary>
    public SongInfo[] GetStageSongInfo(int channel, int episode, int stage)
    {
        StageID stageID = QuameZa.Data.RHData.GetID(channel, episode, stage);
		StageInfo stageInfo = dataManager.stageHandler.stageInfoData[stageID];

        SongInfo[] songsInfo = new SongInfo[stageInfo.songIds.Length];
        for (int i = 0; i < stageInfo.songIds.Length; i++)
        {
            songsInfo[i] = GetSongInfo(stageInfo.songIds[i]);
        }

        return songsInfo;
    }
    #endregion Stage Information Routines
    


    /// <summary>
    /// Unlike ResetGameStates, this keeps selectedStageInfo, so the earlier selection is played
    /// again; it still spends items through StoreStageStatus.
    /// </summary>
    public void StartStage() {
		mainState = MAIN_STATE.PLAYING;

		stageResult = new STAGE_RESULT();
        stageStatus = new StageStatus();

        StoreStageStatus();
		Application.LoadLevel ("Loading");
	}

	
    #endregion Stages
    /// <summary>
    /// An unknown id makes the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    public SongInfo GetSongInfo(string id)
    {
        return dataManager.songHandler.songInfoData[id];
    }
}


/// <summary>
/// One shop slot: a price plus effect fields, of which ShopItemInfoInit sets one per slot.
/// </summary>
public class ITEM_STATE {
	
	public int 	index;
	public int	iPriceKind;
	public int	iPriceCost;
	public int	iShopSlot;
	public int	iHP_Regen;
	public int	iFG_StartBonus;
	public int	iFG_GainAdd;
	public int	iFT_ComboBonus;
	public int	iComboShield;
	public int	iComboStart;
	public float fExpBonusRate;
	public int	iFanLetter;

	public string strName = string.Empty;
	public string strDescription = string.Empty;

}


/// <summary>
/// Outcome of one play; GetPlayResult copies the first seven fields, and GoResult compares score
/// against both best scores.
/// </summary>
public class STAGE_RESULT {

	public int score;
	public int maxCombo;
	public int perpect;
	public int great;
	public int good;
	public int bad;
	public int miss;

	public int lastCombo;
	public bool comboStains;

	public int boxItemPositive;
	public int boxItemNagative;

}


/// <summary>
/// Per-play snapshot, created anew at each play start and filled by StoreStageStatus.
/// </summary>
public class StageStatus {

    public CHARACTER characterEnum;
    public MANAGER managerEnum;

	public List<RHItemInfo> usedItem = new List<RHItemInfo>();
	public RHCharacterInfo character = new RHCharacterInfo();
	public RHManaerInfo manager = new RHManaerInfo();

	public int 	characterGrade = 1;
	public int	characterLevel = 1;

}
