/*
 * Collects the game's shared enums and the EXECUTION_ORDER constants. Values start at 0, so many
 * enums end with MaxValue, which equals the count of real entries, followed by Default. GAME_STATE
 * takes its first values from EXECUTION_ORDER. Several enums repeat one another's names at
 * different numbers, so a value cast from one enum to another may not keep its meaning.
 */
using UnityEngine;

/// <summary>
/// MaxValue evaluates to 5, the stage count, and Default to 6.
/// </summary>
public enum STAGE_STATE
{
	Stage1,
	Stage2,
	Stage3,
	Stage4,
	Stage5,

	MaxValue,
	Default
};

public enum ONAIR_STATE
{
	OffAir,
	OnAir,

	MaxValue,
	Default
};

public enum STAR_MARK_STATE
{
	Off,
	On,

	MaxValue,
	Default
};

/// <summary>
/// Ordinals differ between enums that share names: requestReview is 7 here but 6 in NoticeMessage,
/// and trackPlayModeOpened is 8 here but 0 in ModeOpenMessages. MaxValue comes out as 30.
/// </summary>
public enum NOTICE_MESSAGE
{
	stageSelectTutorial,
	inGameTutorial,
	episodeSelectTutorial,
	channelSelectTutorial,
	allClear_Track,
	allClear_Random,
	allAchievementClear,
	requestReview,
	trackPlayModeOpened,
	randomPlayModeOpened,
	jukeBoxModeOpened,

	trackPlay_WayneOpened_1,
	trackPlay_WayneOpened_2,
	trackPlay_WayneOpened_3,

	trackPlay_LitaOpened_1,
	trackPlay_LitaOpened_2,
	trackPlay_LitaOpened_3,

	characterOpened_Wayne,
	characterOpened_Lita,
	randomHard_ShuffleModeOpened,
	hiddenSongOpened_Ann,
	hiddenSongOpened_Wayne,
	hiddenSongOpened_Lita,

	lock_TrackMode,
	lock_RandomMode,
	lock_JukeBoxMode,
	lock_Chracter_Wayne,
	lock_Chracter_Lita,
	lock_Random_Hard,
	lock_Random_Shuffle,


	MaxValue,
	Default
};
 
public enum GAME_MODE
{
	trackMode,
	randomMode,
	jukeBoxMode,

};
public enum CHECK_OPEN_ACHIEVEMENT
{
	bronze,
	silver,
	gold,
};

public enum CHARACTER
{
    JULY_ANN,
    MC_WAYNE,
    SIMPLEY_LITA,
    Default
};

/// <summary>
/// Counting starts at 0: the four arrows, then W, S, A and D, take 0 to 7, so MaxValue is 8.
/// </summary>
public enum KEY_INPUT_TYPE
{
 	UP_ARROW = 0,            
 	DOWN_ARROW, 
 	LEFT_ARROW, 
 	RIGHT_ARROW, 
 	W, 
 	S, 
 	A, 
 	D, 
 	MaxValue,
};

public enum USER_SELCTED_CHARCTER
{
	Ann,
	Wayne,
	Lita,

	MaxValue,
	Default
};

public enum LEVEL_OF_DIFFICULTY
{
	Easy,
	Normal,
	Hard,
	Shuffle,
	Default
};

/// <summary>
/// The first nine members reuse EXECUTION_ORDER constants 0 to 8. Members without initializers
/// continue from the last value, so DIALOGUE is 9 and SEQUENCE is 13.
/// </summary>
public enum GAME_STATE
{
    INTRO = EXECUTION_ORDER._INTRO1,
    CUT_SCENE1 = EXECUTION_ORDER._CUT_SCENE1,
    CUT_SCENE2 = EXECUTION_ORDER._CUT_SCENE2,
    CUT_SCENE3 = EXECUTION_ORDER._CUT_SCENE3,
    CUT_SCENE4 = EXECUTION_ORDER._CUT_SCENE4,
    CUT_SCENE5 = EXECUTION_ORDER._CUT_SCENE5,
    CUT_SCENE6 = EXECUTION_ORDER._CUT_SCENE6,
    CLEAR = EXECUTION_ORDER._CLEAR,
    RETIRE = EXECUTION_ORDER._RETIRE,
    DIALOGUE, LOADING, LOAD_COMPLETE, PLAYING, SEQUENCE
};

/// <summary>
/// These 30 identifiers before MaxVaule match GameCenter.SOCIAL_ACHIEVEMENT's 30 entries in count.
/// Each member's number is its position, so inserting or reordering shifts every later value.
/// </summary>
public enum SOCIAL_ACHIEVEMENT_ID
{
    lyJ0fEAIQCw ,
    lyJ0fEAIQDA  ,
    lyJ0fEAIQDQ  ,
    lyJ0fEAIQDg  ,
    lyJ0fEAIQDw  ,
    lyJ0fEAIQEA  ,
    lyJ0fEAIQEQ  ,
    lyJ0fEAIQEg  ,
    lyJ0fEAIQEw  ,
    lyJ0fEAIQFA  ,
    lyJ0fEAIQFQ  ,
    lyJ0fEAIQFg  ,
    lyJ0fEAIQFw ,
    lyJ0fEAIQGA ,
    lyJ0fEAIQGQ ,
    lyJ0fEAIQGg ,
    lyJ0fEAIQGw ,
    lyJ0fEAIQHA ,
    lyJ0fEAIQHQ ,
    lyJ0fEAIQHg ,
    lyJ0fEAIQHw ,
    lyJ0fEAIQIA ,
    lyJ0fEAIQIQ ,
    lyJ0fEAIQIg ,
    lyJ0fEAIQIw ,
    lyJ0fEAIQJA ,
    lyJ0fEAIQJQ ,
    lyJ0fEAIQJg ,
    lyJ0fEAIQJw ,
    lyJ0fEAIQKA ,
    MaxVaule, Default
}

/// <summary>
/// Four identifiers, the same count as the GameCenter.SOCIAL_LEADERBOARD entries before its
/// MaxVaule.
/// </summary>
public enum SOCIAL_LEADERBOARD_ID
{
    lyJ0fEAIQKQ,
    lyJ0fEAIQKg,
    lyJ0fEAIQKw,
    lyJ0fEAIQLA,
    MaxVaule, Default
}

/// <summary>
/// None is explicitly 0, so a zero-initialised field reads as None; Bronze to Gold follow as 1 to
/// 3.
/// </summary>
public enum TRACK_ACHIEVEMENT
{
	None = 0,Bronze, Silver, Gold, Default
}

public enum UI_SCENE_STATE
{
	Episode,
	TrackPlay,
	RandomPlay,
	JukeBox,
	Result,

	MaxValue, Default
}
public enum PAYMENT_TYPE
{
	COIN,TICKET,NONE
}

public enum WORD_BALLON_STATE
{
	GameModeButton1,
	GameModeButton2,
	GameModeButton3,
	CharacterTrackPlayWayne,
	CharacterTrackPlayLita,
	CharacterRandomPlayLita,
	LevelOfDifficultyHard,
	LevelOfDifficultyShuffle
};

/// <summary>
/// Values 0 to 8 coincide numerically with GAME_STATE's, except that position 6 is BOSS_INTRO here
/// and CUT_SCENE6 there.
/// </summary>
public enum SEQUENCE
{
    INTRO,
    CUT_SCENE1,
    CUT_SCENE2,
    CUT_SCENE3,
    CUT_SCENE4,
    CUT_SCENE5,
    BOSS_INTRO,
    CLEAR,
    RETIRE,
	BOSS_DIALOGUE,
	SceneStarted,
	ScriptStarted,
	ScriptFinished,
    CharacterIntro,
    PLAYING,
	MOVING,

	InGameUI_IN,
	InGameUI_OUT,

	MaxValue, Default

};

/// <summary>
/// Seven entries, so MaxValue is 7. The first six match NOTICE_MESSAGE numerically, but
/// requestReview does not.
/// </summary>
public enum NoticeMessage
{
	stageSelectTutorial,
	inGameTutorial,
	episodeSelectTutorial,
	channelSelectTutorial,
	allClear_Track,
	allClear_Random,
	requestReview,

	MaxValue, Default
};

public enum SONG_INFO_TAGS
{
	title,
	bpm,
	level,
	soundFileName,
	noteFileName,
	backGround,

	hiddenSong,
	bossStage,
	id
}


public enum JUDGE_TYPE
{
	PERFECT,
	GREAT,
	GOOD,
	BAD,
	MISS,
	COMBO
};

public enum BOX_ITEM
{
	LIFE_INCREASE,
	LIFE_DECREASE,
	FEVER_INCREASE,
	FEVER_DECREASE,
	JUDGE_INCREASE,
	JUDGE_DECREASE,
	COIN_INCREASE,
	SHILD
};

public enum BOX_ITEM_TYPE
{
	POSITIVE,
	NAGATIVE
};

public enum ITEM
{
	RECOVERY,
	REVIVAL,
	RANDOM,
	COMBO_DEFENCE,
	COMBO_START,
	FEVER_COMBO,
	FEVER_UP,
	FEVER_START
};

public enum MANAGER
{
	BURNING_HEART,
	SHOEGUN,
	MISS_RABBIT,
	Default
};

public enum BACKGROUND
{
	Cherryblossom,
	CherryblossomBoss,
	SpaceAttack,
	SpaceAttackBoss,
	Nightmare,
	NightmareBoss,
	SexyAnn,
	Buddahandsome,
	RockSprit,
	Default
};

public enum CHARACTER_SELECT_BUTTON
{
	Prev,
	Next,
	Default
};

public enum SYSTEM_LANGUAGE
{
	Korean,
	English,
	Japanese,
	Default
};

/// <summary>
/// NONE is explicitly 0, so a zeroed note type means no note.
/// </summary>
public enum NOTE_TYPE
{
	NONE = 0,
	TOUCH,
	ITEM
};

/// <summary>
/// MAX is 2, the count of NOTE and ITEM.
/// </summary>
public enum TOUCH_INDEX
{
	NOTE,
	ITEM,
	MAX
};

public enum DIALOGUE_CHARACTER_INDEX
{
	Ann,
	Wayne,
	Lita,
	Manager
};

public enum DIALOGUE_DRAW_ORDER
{
	FIRST,
	LAST
};

public enum ACHIEVEMENT_TYPE
{
	Stage_Clear,
	Score_Up,
	Combo_Up,
	HP_Up,
	Judge_Perpect_Up,
	Judge_Great_Up,
	Judge_Good_Up,
	Judge_Bad_Down,
	Judge_Miss_Down,
	BoxItem_Up,
	BoxItem_Down
};

public enum ACTIVE_BUTTON
{
	Active,
	Inactive
};

public enum MAIN_STATE
{
	LOBBY,
	PLAYING,
	RESULT
};

public enum COIN_QUANTITY
{
	MIN,
	NORMAL,
	MAX
};

public enum ModeOpenMessages
{
	trackPlayModeOpened,
	randomPlayModeOpened,
	jukeBoxModeOpened
};

/// <summary>
/// These must stay const, because GAME_STATE members are initialised from them and enum
/// initializers accept only compile-time constants.
/// </summary>
public static class EXECUTION_ORDER
{
	public const int _INTRO1 = 0;
	public const int _CUT_SCENE1 = 1;
	public const int _CUT_SCENE2 = 2;
	public const int _CUT_SCENE3 = 3;
	public const int _CUT_SCENE4 = 4;
	public const int _CUT_SCENE5 = 5;
	public const int _CUT_SCENE6 = 6;
	public const int _CLEAR = 7;
	public const int _RETIRE = 8;
};

#region GAME_CENTER
namespace GameCenter
{
    public enum SOCIAL_ACHIEVEMENT
    {
        Channel1Clear,
        Channel2Clear,
        Channel3Clear,
        Star10,
        Star30,
        Star50,
        Star80,
        Star135,
        AllBronz,
        AllSilver,
        AllGold,
        Gold10,
        Gold20,
        Gold30,
        EazyClear,
        NormalClear,
        HardClear,
        ShuffleClear,
        Channel1HiddenGold,
        Channel2HiddenGold,
        Channel3HiddenGold,
        Combo10,
        Combo50,
        Combo100,
        Combo200,
        Score10,
        Score30,
        Score50,
        Score100,
        Score200,
        MaxValue,
        Default
    }

    public enum SOCIAL_LEADERBOARD
    {
        RandomEazy,
        RandomNormal,
        RandomHard,
        RandomShuffle,

        MaxVaule,
        Default
    }
}
#endregion GAME_CENTER




namespace UnityEngine.SocialPlatforms
{
    internal enum GPGACType
    {
        /// <summary>
        /// Standard GPGAC achievement
        /// </summary>
        Type_Standard,
    
        Type_Incremental,
    };

    /// <summary>
    /// Achievement State
    /// </summary>
    internal enum GPGACState
    {
        /// <summary>
        /// Achievement is visible and unlocked
        /// </summary>
        State_Unlocked,
    
        /// <summary>
        /// Achievement is visible but locked
        /// </summary>
        State_Revealed,
    
        /// <summary>
        /// Achievement is hidden and not visible to the user
        /// </summary>
        State_Hidden,
    };
}
