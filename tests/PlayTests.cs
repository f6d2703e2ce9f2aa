// Playing a stage: judged taps, score, combo, fever, item boxes, retire, clear and pause, through the game scene.
using System;
using UnityEngine;
using Xunit;

public class PlayTests
{
	// note_a: taps at 2.0, 3.0, ... 21.0 s of the music; items at 6.5 (good), 12.5 (good), 16.5 (bad).
	static RHGameManager Game => GameObject.Find("GameManager").GetComponent<RHGameManager>();
	static RHGameLogic Logic => GameObject.Find("GameManager").GetComponent<RHGameLogic>();
	static AudioSource Music => TestGame.Music;

	static void StartTrack()
	{
		TestGame.Setup();
		TestGame.Lobby();
		TestGame.Main.StartTrackPlay(CHARACTER.JULY_ANN, "0101");
	}

	static void RunTo(float t) => TestGame.RunToMusicTime(t);

	// A touch on the play field judged at music time t (the frame's FixedUpdate reads the music time before it
	// advances); the judge counts two frames later.
	static void TapAt(float t, string command = "tap")
	{
		RunTo(t);
		TestGame.Run(command, "wait 0.05");
	}

	// Taps every note of the song playing but the skipped ones, and waits for its end.
	static int PlaySong(params int[] skipped)
	{
		RunTo(0.5f);
		var notes = Game.noteMgr.inputNote;
		for (int n = 0; n < notes.Length; n++)
			if (Array.IndexOf(skipped, n) < 0) TapAt(notes[n].hitTime);
		while (Music.isPlaying) UnityPlayer.Frame();
		return notes.Length;
	}

	[Fact]
	public void TapsAreJudgedByTimeAndScoredWithCombo()
	{
		StartTrack();
		TapAt(2f);                          // PERFECT, combo 1: 10*20*(1+1*4*0.005)
		Assert.Equal(204, Logic.score);
		TapAt(3f);                          // PERFECT, combo 2
		TapAt(4f + 2 * UnityPlayer.FixedStep); // 0.033 s late: GREAT, combo 3: 5*20*(1+3*2*0.005)
		// 204 + 208 + 103 = 515. Combo 2 gives 10*20*(1+2*4*0.005) = 208.
		Assert.Equal(204 + 208 + 103, Logic.score);
		Assert.Equal(3, Logic.combo);
		// PERFECT adds 3 fever and GREAT adds 2.
		Assert.Equal(3 + 3 + 2, Logic.fever);
		TapAt(4.5f);                        // 0.5 s before the note at 5.0: MISS, combo reset, life -3
		Assert.Equal(1, Logic.combo);
		// 100 - 3 = 97.
		Assert.Equal(97f, Logic.HP);
		Assert.Equal(204 + 208 + 103, Logic.score);
		RunTo(5.2f);                        // the note at 5.0 passed untouched: the monster attacks, life -10
		Assert.Equal(87f, Logic.HP);
		Assert.Equal(1, Logic.missCount);
		var result = TestGame.Main.stageResult;
		Assert.Equal((2, 1, 3), (result.perpect, result.great, result.maxCombo));
	}

	// A sixth finger (finger id 5) on the field while five rest on the pause button is judged.
	[Fact]
	public void ASixthFingerIsJudged()
	{
		StartTrack();
		RunTo(2f);
		// Five touches on the pause-tagged object use fingers 0 to 4.
		for (int f = 0; f < 5; f++) UnityPlayer.TapObject(GameObject.FindWithTag("Pause"));
		TestGame.Run("tap", "wait 0.05");
		Assert.Equal(204, Logic.score);
	}

	[Fact]
	public void DuringFeverABadKeepsTheCombo()
	{
		TestGame.Setup();
		TestGame.Lobby();
		TestGame.Main.userInfo.ownedItem[ITEM.FEVER_START] = 1;  // taken into the stage: fever starts at 99
		TestGame.Main.StartTrackPlay(CHARACTER.JULY_ANN, "0101");
		TapAt(2f);
		Assert.True(Logic.isFever);
		Assert.True(GameObject.Find("GameManager/FeverObject/FeverEffect") != null);
		TapAt(3f + 5 * UnityPlayer.FixedStep);  // 0.083 s late: BAD, counted PERFECT in fever
		Assert.Equal(2, Logic.combo);
		// Inside fever the BAD is counted as a second PERFECT.
		Assert.Equal(2, TestGame.Main.stageResult.perpect);
	}

	[Fact]
	public void ItemBoxesChangeLifeFeverOrJudge()
	{
		StartTrack();
		TapAt(1f, "item");                  // no box before the first item note: a tap there picks nothing
		for (int n = 0; n < 4; n++) TapAt(2f + n);
		RunTo(6.6f);                        // the note at 6.0 missed: life 90; the good box is out
		var before = (Logic.HP, Logic.fever, Logic.judgeItem);
		TestGame.Run("item", "item");       // one pick a box
		Assert.Equal(1, TestGame.Main.stageResult.boxItemPositive);
		// The second "item" tap finds no box and must not throw.
		Assert.Equal(0, UnityPlayer.ErrorCount);
		// A good box gives exactly one of these: full life, +15 fever, or a judge item of 1.5.
		Assert.True(Logic.HP == 100f || Logic.fever == before.fever + 15 || Logic.judgeItem == 1.5f);
		for (int n = 5; n < 15; n++) TapAt(2f + n);
		RunTo(16.6f);                       // the bad box is out
		before = (Logic.HP, Logic.fever, Logic.judgeItem);
		TestGame.Run("item");
		Assert.Equal(1, TestGame.Main.stageResult.boxItemNagative);
		// A bad box does one of these: -10 life, -10 fever floored at 0 with life unchanged, or a
		// judge item of 0.7.
		Assert.True(Logic.HP == before.HP - 10 || Logic.fever == Math.Max(0, before.fever - 10) && Logic.HP == before.HP || Logic.judgeItem == 0.7f);
	}

	[Fact]
	public void OwnedRecoveryItemHealsEveryFiveSeconds()
	{
		TestGame.Setup();
		TestGame.Lobby();
		TestGame.Main.userInfo.ownedItem[ITEM.RECOVERY] = 1;
		TestGame.Main.StartTrackPlay(CHARACTER.JULY_ANN, "0101");
		RunTo(2.2f);                        // the note at 2.0 missed: life 90
		Assert.Equal(90f, Logic.HP);
		for (int n = 1; n <= 10; n++) TapAt(2f + n);
		// From 90, two heals by 12.0 s give 92.
		Assert.Equal(92f, Logic.HP);        // 1 life every 5 s
	}

	// Leftover from a long session, the clock still starts the music on the same frame.
	[Fact]
	public void MusicStartsOnTheSameFrameLateInASession()
	{
		int FramesToMusic(float waited)
		{
			TestGame.Setup();
			UnityPlayer.Run(waited);
			TestGame.Lobby();
			TestGame.Main.StartTrackPlay(CHARACTER.JULY_ANN, "0101");
			int frames = 0;
			// Music is null until the stage builds it, so both the null check and isPlaying are
			// needed.
			for (; !(Music != null && Music.isPlaying); frames++) UnityPlayer.Frame();
			return frames;
		}
		// The number of frames before the music starts must not depend on how long the session ran
		// first.
		Assert.Equal(FramesToMusic(0), FramesToMusic(200));
	}

	[Fact]
	public void MissingEveryNoteRetiresWithLifeZero()
	{
		StartTrack();
		RunTo(0.5f);
		// From 0.5 s to 11.2 s the notes at 2 to 11 pass, 10 misses × 10 life = 0.
		UnityPlayer.Run(10.7f);             // ten notes missed, 10 life each
		Assert.Equal(0f, Logic.HP);
		// With no life left the game goes into its sequence and loads the lobby after it.
		Assert.Equal(GAME_STATE.SEQUENCE, Game.gameState);
		UnityPlayer.Run(5f);
		Assert.Equal(SCENE.LOBBY, UnityPlayer.LoadedScene);
		Assert.Equal(10, TestGame.Main.stageResult.miss);
		Assert.Equal(MAIN_STATE.RESULT, TestGame.Main.mainState);
	}

	[Fact]
	public void StoryStagePlayedThroughReachesTheResult()
	{
		TestGame.Setup();
		TestGame.Lobby();
		TestGame.Main.StartStoryStage(1, 1, 1);
		Assert.Equal(SCENE.TUTORIAL, NextScene());
		UnityPlayer.Run(3.5f);              // the tutorial's end loads the stage
		UnityPlayer.Run(4f);                // dialogue: two lines, a touch each
		Assert.Equal("Channel 1, episode 1. On air!", GameObject.Find("DialogueWindow/Dialogue").GetComponent<UILabel>().text);
		TestGame.Run("tap", "wait 0.2", "tap");
		// Note index 3 (at 5.0 s) is skipped, so 19 of the 20 notes are PERFECT.
		PlaySong(3);
		UnityPlayer.Run(6f);
		Assert.Equal(SCENE.LOBBY, UnityPlayer.LoadedScene);
		var result = TestGame.Main.stageResult;
		Assert.Equal((19, 1, 17), (result.perpect, result.miss, result.maxCombo));  // the miss resets the combo to 1
	}

	[Fact]
	public void RandomSetPlaysEachSong()
	{
		TestGame.Setup();
		TestGame.Lobby();
		TestGame.Main.StartRandomStage(CHARACTER.MC_WAYNE, LEVEL_OF_DIFFICULTY.Easy);
		int notes = 0;
		for (int song = 0; song < 3; song++) notes += PlaySong();
		UnityPlayer.Run(6f);
		Assert.Equal(SCENE.LOBBY, UnityPlayer.LoadedScene);
		// Every note of all three songs is PERFECT.
		Assert.Equal(notes, TestGame.Main.stageResult.perpect);
	}

	[Fact]
	public void PauseStopsThePlayResumeGoesOnRestartReloads()
	{
		StartTrack();
		RunTo(1f);
		TestGame.Run("click PauseButton");
		float t = Music.time;
		UnityPlayer.Run(1f);
		// The music time stays frozen while paused.
		Assert.Equal(t, Music.time);
		Assert.True(GameObject.Find("PauseMenu") != null);
		TestGame.Run("click PauseMenu/Resume");
		UnityPlayer.Run(1f);
		Assert.True(Music.time > t + 0.9f);
		TestGame.Run("click PauseButton", "click PauseMenu/Restart", "click RestartPopup/Yes");
		Assert.Equal(SCENE.LOADING_STAGE, UnityPlayer.LoadedScene);
		TapAt(2f);
		// The restart resets the score: one PERFECT again gives 204.
		Assert.Equal(204, Logic.score);
		TestGame.Run("click PauseButton", "click PauseMenu/Exit", "click ExitPopup/Yes");
		Assert.Equal(SCENE.LOBBY, UnityPlayer.LoadedScene);
		// Leaving through Exit marks the play as aborted.
		Assert.True(TestGame.Main.playAborted);
	}

	static string NextScene()
	{
		UnityPlayer.Frame();
		return UnityPlayer.LoadedScene;
	}
}
