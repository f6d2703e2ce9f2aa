/*
 * Tracks one run of the rhythm game: HP, score, combo, the fever gauge and per-judgement tallies,
 * copied into the shared `stageResult`. `Awake` takes the stage result and character level from
 * the `RHSMainManager` singleton and lets each used item change this object. It then starts the
 * experience coroutine and, if needed, the recovery coroutine. During play, callers report each
 * note through `HitJudge` and each hit taken through `Damaged`, while `Update` drains fever while
 * it is active. `OnSceneChanged`, `OnStageClear` and `OnRetire` close a scene or stage and pass
 * results to the data manager according to the play mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHGameLogic : MonoBehaviour {
	
	public float feverTime = 5f;
	
	public RHBoxItemLogic itemLogicMgr;
	public HitCount hitCount = new HitCount();
		
	/// <summary>
	/// Holds a zero count for each of the six judgement kinds; the dictionary is private and only
	/// the constructor touches it.
	/// </summary>
	public class HitCount
	{
		Dictionary<JUDGE_TYPE, int> judgeCount;
		
		public HitCount()
		{
			judgeCount = new Dictionary<JUDGE_TYPE, int>
			{
				{JUDGE_TYPE.PERFECT, 0},
				{JUDGE_TYPE.GREAT, 0},
				{JUDGE_TYPE.GOOD, 0},
				{JUDGE_TYPE.BAD, 0},
				{JUDGE_TYPE.MISS, 0},
				{JUDGE_TYPE.COMBO, 0}		
			};			
		}
	}
			
	public int score;
	public float HP;
	public int exp;
	public float expTimeCount;
	public float expScore;
	public int coin;
	public int tiket;
	public int level = 1;
	public float fever;
	public int combo = 1;
	public int missCount;
	public ExtraEffect extraValue = new ExtraEffect();
	public STAGE_RESULT stageResult;
	
	public RHGameManager gameMgr;
	public Cani aniMgr;
	
	private BOX_ITEM currentBoxItem;
	
	public bool isComboStains;
	public bool isFever;
		
	private RHSMainManager mainMgr;
	
	public JudgeTypeBias judgeTiming = new JudgeTypeBias();
	
	/// <summary>
	/// Timing windows indexed 0..3 for perfect, great, nice and bad, filled by `UpdateJudgeTiming`.
	/// </summary>
	public float[] earlyTimes = new float[4];
	public float[] lateTimes = new float[4];
	
	/// <summary>
	/// Multiplier that `UpdateJudgeTiming` applies to the perfect, great and nice windows only.
	/// </summary>
	public float judgeItem = 1f;
	public bool shieldItem = false;
	
	public class JudgeBias
	{
		public float perfect = 0.2f;
		public float great = 0.4f;
		public float nice = 0.6f;
		public float bad = 0.8f;
	}
	
	/// <summary>
	/// Fractions multiplied by `sceneInfo.bpmToTime` to give the windows in `earlyTimes` and
	/// `lateTimes`.
	/// </summary>
	[System.Serializable]
	public class JudgeTypeBias
	{
		public float perfect = 0.04f;
		public float great = 0.09f;
		public float nice = 0.15f;
		public float bad = 0.2f;
	}
	
	struct HitInfo
	{
		public JUDGE_TYPE judge;
		public int noteNum;
	}
	
	private float extraPoiont;
	
	/// <summary>
	/// Base points per judgement; `GetScored` multiplies them by 20 before the combo and level
	/// factors.
	/// </summary>
	Dictionary<JUDGE_TYPE, int> judgeScore = new Dictionary<JUDGE_TYPE, int>
	{
		{JUDGE_TYPE.PERFECT, 10},
		{JUDGE_TYPE.GREAT, 5},
		{JUDGE_TYPE.GOOD, 3},
		{JUDGE_TYPE.BAD, 1},
		{JUDGE_TYPE.MISS, 0}
	};
	
	/// <summary>
	/// Fever gained per judgement before `extraValue.feverUp` is added; BAD and MISS add nothing.
	/// </summary>
	Dictionary<JUDGE_TYPE, int> judgeFeverValue = new Dictionary<JUDGE_TYPE, int>
	{
		{JUDGE_TYPE.PERFECT, 3},
		{JUDGE_TYPE.GREAT, 2},
		{JUDGE_TYPE.GOOD, 1},
		{JUDGE_TYPE.BAD, 0},
		{JUDGE_TYPE.MISS, 0}
	};
	
	void Awake () {
		mainMgr = RHSMainManager.Instance;
		
		stageResult = mainMgr.stageResult;
		level = mainMgr.iCHARACTER_LEVEL;
		
		exp = 200;

		HP = GetMaxHP();
		ComboReset();
		
		StartCoroutine(ExpRoutine());
		
		// Items are applied before the checks below, so the changes they make to `extraValue`
		// decide recovery, fever start and starting combo.
		if(mainMgr.stageStatus.usedItem.Count > 0)
		{
			foreach(RHItemInfo item in mainMgr.stageStatus.usedItem)
			{
				// Each item's function receives this object and may change its fields.
				item.func.Invoke(this);
			}
		}
		
		if(extraValue.continuosRecovery > 0)
		{
			StartCoroutine(ItemRecovery());
		}
		
		if(extraValue.feverStart)
		{
			// One below the maximum, so the first judgement that adds fever fills the gauge.
			fever = GetMaxFever() - 1;
		}
		
		// Replaces the combo of 1 set by `ComboReset` above.
		combo = extraValue.comboStart;
		
		CollectStageResult();
	}
	
	void Update () {
	
		if(mainMgr.gameState == GAME_STATE.PLAYING)
		{
			if(fever >= GetMaxFever())
			{
				isFever = true;
			}
			
			if(isFever)
				DecreaseFever();
			
		}
	}	
		
	/// <summary>
	/// A combo below 2 is put back to exactly 1, fever ends, and the level multiplier is recomputed
	/// for the new scene.
	/// </summary>
	public void OnSceneChanged()
	{
		//Check combo for first Note
		if(combo < 2)
		{
			ComboReset();
		}
		
		if(isFever)
		{
			isFever = false;
		}
		
		UpdateLevelExtraPoint();
	}	
		
	/// <summary>
	/// Results are copied first so that the mode-specific update below reads the final score and
	/// tallies.
	/// </summary>
	public void OnStageClear()
	{
		CollectStageResult();
		
		switch(mainMgr.selectedStageInfo.sceneState)
		{
		case UI_SCENE_STATE.TrackPlay:
			UpdateTrackMedalState();
			break;		
		case UI_SCENE_STATE.RandomPlay:
			UpdateRandomScores();
			break;		
		case UI_SCENE_STATE.Episode:
			UpdateStageState();
			break;
		}
		
		
	}
	
	public void OnRetire()
	{
		CollectStageResult();
		
		if(mainMgr.selectedStageInfo.sceneState == UI_SCENE_STATE.RandomPlay)
		{
			UpdateRandomScores();
		}
	}
		
	protected void UpdateStageState()
	{
		//User cleared Stage	
		StageID stageID = mainMgr.selectedStageInfo.stageID;			
		List<AchievementInfo> achievmentInfo = mainMgr.selectedStageInfo.achievementInfoList;
		// Slot 0 (clearing the stage) is always true; slots 1 and 2 are checked against entries 1
		// and 2 of the achievement list, and entry 0 is not read.
		bool[] Achievements = new bool[3]{true, false, false};
				
		for(int i = 1; i < Achievements.Length; ++i)
		{
			ACHIEVEMENT_TYPE type = achievmentInfo[i].category;
			int value = achievmentInfo[i].value;
			
			switch(type)
			{
			case ACHIEVEMENT_TYPE.Judge_Good_Up:
				if(stageResult.perpect + stageResult.great + stageResult.good >= value)
					Achievements[i] = true;
				break;
			case ACHIEVEMENT_TYPE.Judge_Great_Up:
				if(stageResult.perpect + stageResult.great >= value)
					Achievements[i] = true;
				break;
			case ACHIEVEMENT_TYPE.Judge_Perpect_Up:
				if(stageResult.perpect >= value)
					Achievements[i] = true;
				break;
			// The "Down" kinds pass at or below the value, while `Score_Up` and `HP_Up` need
			// strictly more than it.
			case ACHIEVEMENT_TYPE.Judge_Bad_Down:
				if(stageResult.miss + stageResult.bad <= value)
					Achievements[i] = true;
				break;
			case ACHIEVEMENT_TYPE.Judge_Miss_Down:
				if(stageResult.miss <= value)
					Achievements[i] = true;
				break;
			case ACHIEVEMENT_TYPE.Combo_Up:
				if(stageResult.maxCombo >= value)
					Achievements[i] = true;
				break;
			case ACHIEVEMENT_TYPE.Score_Up:
				if(stageResult.score > value)
					Achievements[i] = true;
				break;
			case ACHIEVEMENT_TYPE.HP_Up:
				if(HP > value)
					Achievements[i] = true;
				break;
			case ACHIEVEMENT_TYPE.BoxItem_Up:
				if(stageResult.boxItemPositive >= value)
					Achievements[i] = true;
				break;			
			case ACHIEVEMENT_TYPE.BoxItem_Down:
				if(stageResult.boxItemNagative <= value)
					Achievements[i] = true;					
				break;
			}			
		}
		
		mainMgr.dataManager.StageCleared(stageID, Achievements);
	}
	
	protected void UpdateTrackMedalState()
	{
		TrackPlayInfo trackPlayInfo = mainMgr.selectedStageInfo.trackPlayInfo;
		
		string songID = mainMgr.selectedStageInfo.songInfo[0].id;
		
		TRACK_ACHIEVEMENT trackAchievement = TRACK_ACHIEVEMENT.None;
		
		// Checked from gold downward with strict comparisons, so a score equal to the gold
		// threshold only qualifies for silver.
		if(score > trackPlayInfo.goldScore)
			trackAchievement = TRACK_ACHIEVEMENT.Gold;
		else if(score > trackPlayInfo.silverScore)
			trackAchievement = TRACK_ACHIEVEMENT.Silver;
		else if(score > trackPlayInfo.bronzeGoal)
			trackAchievement = TRACK_ACHIEVEMENT.Bronze;
		
		mainMgr.dataManager.TrackCleared(songID, trackAchievement);
	}
	
	protected void UpdateRandomScores()
	{
		LEVEL_OF_DIFFICULTY level = mainMgr.selectedStageInfo.randomLevel;
		mainMgr.dataManager.RandomCleared(level, score, mainMgr.selectedStageInfo.character);		
	}
		
	public void OnNoteEnd()
	{
		isFever = false;
	}
	
	/// <summary>
	/// A positive box adds 1000 scaled by the level multiplier (1170 when the multiplier is 1.17);
	/// either kind is counted, and the item logic picks the box contents.
	/// </summary>
	public BOX_ITEM ItemClicked(bool isPositiveItem)
	{
		if(isPositiveItem)
		{
			stageResult.boxItemPositive++;
			score += (int)(1000 * GetLevelExtraPoint());
		}
		else
		{
			stageResult.boxItemNagative++;
		}
		
		return itemLogicMgr.BoxItemRandomPick(isPositiveItem);
	}
		
	/// <summary>
	/// Has no effect during fever or once HP is 0. Each hit removes a fixed 10 HP, clamped at 0.
	/// With a combo above 1, a combo-defence charge is spent instead of resetting the combo.
	/// Returns the HP left.
	/// </summary>
	public float Damaged(int stageLevel, int monsterPattern, bool specialMonster) {
		
		if(!isFever && HP > 0)
		{
			HP -= GetDamage(stageLevel, specialMonster);
			
			if(HP < 0)
				HP = 0;
					
			if(combo > 1 && extraValue.comboDefence > 0)
			{
				extraValue.comboDefence--;
			}
			else
			{
				ComboReset();
				
				aniMgr.ComboDelegate(combo);
			}			
		}
		
		return HP;		
	}
	
	private float GetLevelExtraPoint()
	{
		return extraPoiont;
	}
	
	/// <summary>
	/// Multiplier is 1.17^(song level - 1), about 1.369 for level 3; in random play it is also
	/// multiplied by 1.495^sceneCount, so level 3 in scene 2 gives about 1.369*2.235 ≈ 3.06.
	/// </summary>
	public void UpdateLevelExtraPoint()
	{
		int stageCount = mainMgr.sceneInfo.sceneCount;
		int levelOfSong = mainMgr.selectedStageInfo.songInfo[stageCount].level;
		
		extraPoiont = Mathf.Pow(1.17f, levelOfSong - 1);
		
		if(mainMgr.selectedStageInfo.sceneState == UI_SCENE_STATE.RandomPlay)
		{
			extraPoiont *= Mathf.Pow(1.495f, stageCount);
		}
	}
	
	//monsterPattern was not either used in current program, as using confirmed demands
	//if we not using monsterPattern in future too, will be remove this parameter at signature
	public void HitJudge(int stageLevel, int monsterPattern, JUDGE_TYPE judge, bool finishNote = false) {
			
		// Judgements are ignored once HP has reached 0.
		if(HP > 0)
		{	
			// The combo grows only from the second hit in a row: the first hit after a break only
			// sets `isComboStains`.
			if(IsHit (judge)) {
				if(isComboStains) {					
					ComboIncrease();
				}
				
				isComboStains = true;
			} else {
				// A combo-defence charge keeps both the combo and the streak flag on a non-hit.
				if(combo > 1 && extraValue.comboDefence > 0)
				{
					extraValue.comboDefence--;
				} else 
				{
					ComboReset();
					
					isComboStains = false;               
				}
			}
			fever += GetFeverIncrease (judge);
			
			if(fever >= GetMaxFever())
			{
				isFever = true;
			}
			
			// Recovery is negative for BAD and MISS outside fever, so HP is clamped on both ends.
			HP += GetRecovery (stageLevel, judge);
			
			if(HP > GetMaxHP())
			{
				HP = GetMaxHP();
			}
			
			if(HP <= 0)
				HP = 0;
			
			// The score uses the combo as already updated by this judgement.
			score += GetScored (monsterPattern, combo, judge, stageLevel);
			
			aniMgr.ComboDelegate(combo);
			
			CollectStageResult(judge);
		}		
	}
	
	/// <summary>
	/// Early and late windows are identical, and the bad window ignores `judgeItem`.
	/// </summary>
	public void UpdateJudgeTiming()
	{
		earlyTimes[0] = mainMgr.sceneInfo.bpmToTime * judgeTiming.perfect * judgeItem;
		earlyTimes[1] = mainMgr.sceneInfo.bpmToTime * judgeTiming.great * judgeItem;
		earlyTimes[2] = mainMgr.sceneInfo.bpmToTime * judgeTiming.nice * judgeItem;
		earlyTimes[3] = mainMgr.sceneInfo.bpmToTime * judgeTiming.bad;
				
		lateTimes[0] = mainMgr.sceneInfo.bpmToTime * judgeTiming.perfect * judgeItem;
		lateTimes[1] = mainMgr.sceneInfo.bpmToTime * judgeTiming.great * judgeItem;
		lateTimes[2] = mainMgr.sceneInfo.bpmToTime * judgeTiming.nice * judgeItem;
		lateTimes[3] = mainMgr.sceneInfo.bpmToTime * judgeTiming.bad;
	}
	
	public BOX_ITEM_TYPE GetBoxEffectivity(BOX_ITEM item)
	{
		switch(item)
		{
		case BOX_ITEM.LIFE_INCREASE:
		case BOX_ITEM.COIN_INCREASE:
		case BOX_ITEM.JUDGE_INCREASE:
		case BOX_ITEM.SHILD:
			return BOX_ITEM_TYPE.POSITIVE;
			
		case BOX_ITEM.LIFE_DECREASE:
		case BOX_ITEM.FEVER_DECREASE:
		case BOX_ITEM.JUDGE_DECREASE:
			return BOX_ITEM_TYPE.NAGATIVE;
		}
		
		// Any item not listed above counts as negative.
		return BOX_ITEM_TYPE.NAGATIVE; //defaut decrease
	}
	
	/// <summary>
	/// MISS has no case here; the miss tally is taken from `missCount` instead.
	/// </summary>
	private void CollectStageResult(JUDGE_TYPE judge)
	{
		switch(judge)
		{
		case JUDGE_TYPE.PERFECT:
			stageResult.perpect++;
			break;
			
		case JUDGE_TYPE.GREAT:
			stageResult.great++;
			break;
			
		case JUDGE_TYPE.GOOD:
			stageResult.good++;
			break;
			
		case JUDGE_TYPE.BAD:
			stageResult.bad++;
			break;
		}
		
		stageResult.score = score;
		stageResult.miss = missCount;
		
		if(stageResult.maxCombo < combo)
		{
			stageResult.maxCombo = combo;
		}
			
		stageResult.comboStains = isComboStains;
		stageResult.lastCombo = combo;
	}
	
	private void CollectStageResult()
	{
		stageResult.score = score;
		stageResult.miss = missCount;
		stageResult.comboStains = isComboStains;
		stageResult.lastCombo = combo;
		if(stageResult.maxCombo < combo)
		{
			stageResult.maxCombo = combo;
		}
	}
	
	public void ReflectResult()
	{
	}
	
	private void ComboIncrease()
	{
		if(isFever && extraValue.feverCombo > 0)
		{
			combo += extraValue.feverCombo;
		}
		else
		{
			combo++;
		}
	}
	
	private void ComboReset()
	{
		combo = 1;
	}
	
	public float GetMaxFever() {
		return 100f;
	}

	/// <summary>
	/// During fever BAD also counts as a hit, so it keeps the combo growing.
	/// </summary>
	private bool IsHit(JUDGE_TYPE judge) {
		
		if(isFever)
		{
			switch(judge)
			{
			case JUDGE_TYPE.PERFECT:
			case JUDGE_TYPE.GREAT:
			case JUDGE_TYPE.GOOD:
			case JUDGE_TYPE.BAD:
				return true;
			}
		}
		
		switch(judge)
		{
		case JUDGE_TYPE.PERFECT:
		case JUDGE_TYPE.GREAT:
		case JUDGE_TYPE.GOOD:
			return true;
		}
		
		return false;
	}
	
	public float GetMaxHP() {
		return 100f;
	}
	
	public float GetRecoveryPerTime()
	{
		return 2f;
	}
	
	private int GetDamage(int stageLevel, bool specialMonster) {
		
		int damage = 10;
		
		return damage;
	}
	
	private float GetRecovery(int stageLevel, JUDGE_TYPE judge) {
		
		float recovery = 0;
		
		if(!isFever)
		{
			switch(judge)
			{
			case JUDGE_TYPE.BAD:
				recovery = -5f;
				break;
			case JUDGE_TYPE.MISS:
				recovery = -3f;
				break;
			}
		}
		
		return recovery;
	}
	
	/// <summary>
	/// PERFECT gives 10*20=200; at combo 10, `GetComboScore` gives 1+10*4*0.005=1.2, so with a
	/// level multiplier of 1 the note scores 240.
	/// </summary>
	private int GetScored(int monsterPattern, int currentCombo, JUDGE_TYPE judge, int stageLevel) {
		if(judge == JUDGE_TYPE.MISS) return 0;
		
		float comboScore;
		
		float baseScore = judgeScore[judge] * 20;
		
		comboScore = GetComboScore(judge);

		baseScore *= comboScore * GetLevelExtraPoint();
		
		return (int)(baseScore);
	}
	
	private int GetFeverIncrease(JUDGE_TYPE judge)
	{
		if(!isFever)
		{
			// `feverUp` is added only when the judgement gives fever at all; for example, GREAT
			// with `feverUp` 1 gives 3. While fever is active, nothing is gained.
			return judgeFeverValue[judge] > 0 ? judgeFeverValue[judge] + extraValue.feverUp : 0;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Reads the `combo` field, not the `currentCombo` passed into `GetScored`.
	/// </summary>
	private float GetComboScore(JUDGE_TYPE judge)
	{
		float baseScore = 1f;
		float comboScore = 0f;
	
		switch(judge)
		{
			case JUDGE_TYPE.PERFECT:
				comboScore = 4f;
			break;
			case JUDGE_TYPE.GREAT:
				comboScore = 2f;
			break;
			case JUDGE_TYPE.GOOD:
				comboScore = 1f;
			break;
		}
		
		comboScore = combo * comboScore * 0.005f;
		baseScore += comboScore;

		return baseScore;
	}
	
	private int GetCoin() {		
		return 0;
	}	
	
	IEnumerator ChangeJudgeBias()
	{		
		yield break;
	}
	
	/// <summary>
	/// Drains at max/`feverTime` per second (20 per second at the defaults), so a full gauge
	/// empties in `feverTime` seconds.
	/// </summary>
	private void DecreaseFever()
	{
		fever -= (GetMaxFever() / feverTime) * Time.deltaTime;
		
		if(fever <= 0)
		{
			fever = 0;
			isFever = false;
		}
	}
	
	private void OnDecreaseFever(int newValue)
	{
		fever = newValue;
	}
	
	private void OnFeverDecreaseEnd()
	{
		isFever = false;
		fever = 0;
	}
	
	
	/// <summary>
	/// Counts whole seconds while the game manager is `PLAYING`, sampling once per second, and
	/// stops after the count passes 100.
	/// </summary>
	IEnumerator ExpRoutine()
	{
		while(expTimeCount <= 100f)
		{
			if(gameMgr.gameState == GAME_STATE.PLAYING)
			{
				expTimeCount += 1f;
			}
			
			yield return new WaitForSeconds(1f);
		}
		
		yield return null;
	}
	
	/// <summary>
	/// While the main state is `PLAYING`, this waits 5 seconds and then adds `continuosRecovery` up
	/// to the maximum, unless HP is already 0.
	/// </summary>
	IEnumerator ItemRecovery()
	{
		while(mainMgr.mainState == MAIN_STATE.PLAYING)
		{
			yield return new WaitForSeconds(5f);
			
			if(HP > 0)
			{
				HP += extraValue.continuosRecovery;
				
				if(HP > GetMaxHP())
				{
					HP = GetMaxHP();
				}
			}	
		}
	}
}
