/*
 * Plain data records for songs, stages, achievements, dialogue and play results, plus a callback
 * interface for animated pool objects. Assigning one of these structs copies its fields, but array
 * and List fields still refer to the same collection in both copies.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Init receives both the current and the original BPM; the other members are per-note, per-hit
/// judgement and BPM-change notifications.
/// </summary>
public interface RHAniPoolObjectInterface
{
	void Init( float bpm, float BPMOrigin);
	void OnNote( int noteNum);
	void OnHit( JUDGE_TYPE judge, int inputIndexNum);
	void OnBPMChange( float bpm);

};

/// <summary>
/// [Serializable] lets serializers that honour the attribute, such as Unity's, store this struct.
/// The unmarked structs here lack it.
/// </summary>
[Serializable]
public struct VolumeInfo
{
	public float master;
	public float sfx;
};

[Serializable]
public struct StageAchievementInfo
{
	public bool earned;
	public bool shouldNotice;
};

public struct TrackPlayListInfo
{
	public TRACK_ACHIEVEMENT achievement;
	public string title;
	public string songID;
};

public struct StoryPlayListInfo
{
	public int achievementCount;
	public int notDisplayedCount;
};

public struct NoteElement
{
    public int pattern;
    public float hitTime;
};

public struct SongInfoExt
{
	public List< int > trackPlayScores;
}
	
/// <summary>
/// Enum fields default to their first member, not to Default: default(SongInfo).backGround is
/// Cherryblossom.
/// </summary>
public struct SongInfo
{
	public string title;
	public float bpm;
	public int level;
	public string soundFileName;
	public string noteFileName;
	public BACKGROUND backGround;
	public int startSceneNum;
	public bool hiddenSong;
	public bool bossStage;

	public string id;
};

[Serializable]
public struct StageID
{
	public int channel;
	public int episode;
	public int stage;
};

[Serializable]
public struct EpisodeID
{
	public int channel;
	public int episode;
};

/// <summary>
/// The same channel, episode and stage triple as StageID, with an added index.
/// </summary>
[Serializable]
public struct AchievementID
{
	public int channel;
	public int episode;
	public int stage;
	public int index;
};

public struct AchievementInfo
{
	public ACHIEVEMENT_TYPE category;
	public int value;
	public string title;
	public bool earned;
	public bool notDisplayed;
};

public struct DialogueInfo
{
	public int characterIndex;
	public string dialogue;
	public string speakerName;
};

public struct BeatInfo
{
	public int Beat;
	public float beatTime;
};


[Serializable]
public struct StageInfo
{
	public StageID stageId;

	public int startSceneNumber;
	public int sceneCount;

	public string[] songIds;

	public AchievementInfo[] achievements;

	public bool dialogueStart;
	public bool dialogueEnd;

};


public struct TrackPlayInfo
{
	public string id;
	public int bronzeGoal;
	public int silverScore;
	public int goldScore;
};

/// <summary>
/// default(SelectedStageInfo) has character JULY_ANN, manager BURNING_HEART and randomLevel Easy,
/// because each is its enum's 0 value.
/// </summary>
public struct SelectedStageInfo
{
	public SongInfo[] songInfo;
	public CHARACTER character;
	public MANAGER manager;
	public BACKGROUND background;
	public int startSceneNumber;
	public int sceneCount;

	public StageID stageID;


	public UI_SCENE_STATE sceneState;

	public LEVEL_OF_DIFFICULTY randomLevel;

	public TrackPlayInfo trackPlayInfo;

	public List<AchievementInfo> achievementInfoList;

	public bool dialogueAtStart;
	public bool dialogueAtEnd;
};

public struct PlayResult
{
	public int score;
	public int maxCombo;
	public int perpect;
	public int great;
	public int good;
	public int bad;
	public int miss;
};

#region RandomPlay
/// <summary>
/// Both values are held as strings, so numeric use needs parsing.
/// </summary>
public struct RandomStageInfo
{
	public string bestScore;
	public string trackCount;
}
#endregion RandomPlay
