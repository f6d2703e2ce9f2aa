// Track play, random play and the jukebox: the lobby screens and the data they show.
using System.Linq;
using QuameZa.Data;
using UnityEngine;
using Xunit;

public class LobbyModeTests
{
	static RHDataManager Data => TestGame.Main.dataManager;

	// The lobby opened on a mode, as after a visit to it.
	static void Lobby(UI_SCENE_STATE mode)
	{
		// The state is set before loading so the lobby opens on that mode's screen.
		RHUI_UIData.Instance.sceneState = mode;
		TestGame.Lobby();
		TestGame.Run("wait 0.5");
	}

	// The end of a play as the game scene reports it: the game logic with the play's score clears the stage.
	static void Clear(int score)
	{
		// A bare game logic component with the given score ends the play; callers fill
		// selectedStageInfo first, as the clear is recorded for the mode set there, and the object
		// is destroyed so repeated calls leave none behind.
		var logic = new GameObject("GameLogic").AddComponent<RHGameLogic>();
		logic.score = score;
		logic.OnStageClear();
		Object.Destroy(logic.gameObject);
	}

	static void ClearTrack(string songID, int score)
	{
		// Fills selectedStageInfo as a track play would: the mode, the song and its cached track
		// info.
		TestGame.Main.selectedStageInfo.sceneState = UI_SCENE_STATE.TrackPlay;
		TestGame.Main.selectedStageInfo.songInfo = new[] { TestGame.Main.GetSongInfo(songID) };
		TestGame.Main.selectedStageInfo.trackPlayInfo = Data.trackHandler.trackInfoCache[songID];
		Clear(score);
	}

	static T[] Cells<T>(string screen) where T : Component => GameObject.Find("UIManager/" + screen + "/ListPanel/Grid").GetComponentsInChildren<T>();

	/// <summary>
	/// Only active labels, as "name: text", so hidden labels never count.
	/// </summary>
	static string[] Shown(GameObject go) => go.GetComponentsInChildren<UILabel>().Where(l => l.gameObject.activeInHierarchy).Select(l => l.name + ": " + l.text).ToArray();

	[Fact]
	public void TrackScoreAboveGoldGivesGoldNoticedOnceAndShownInTheList()
	{
		TestGame.Setup();
		Lobby(UI_SCENE_STATE.TrackPlay);
		// 3600 earns Gold; CheckNoticeTrackMedal then marks the notice seen, so a later Gold at
		// 3700 raises no new notice and a 1500 play does not lower the medal.
		ClearTrack("0102", 3600);
		Assert.Equal(TRACK_ACHIEVEMENT.Gold, Data.GetTrackMedal("0102"));
		Assert.True(Data.ShouldNoticeTrackMedal("0102"));
		Data.CheckNoticeTrackMedal("0102");
		ClearTrack("0102", 3700);
		Assert.False(Data.ShouldNoticeTrackMedal("0102"));
		ClearTrack("0102", 1500);
		Assert.Equal(TRACK_ACHIEVEMENT.Gold, Data.GetTrackMedal("0102"));

		Lobby(UI_SCENE_STATE.TrackPlay);
		var cell = Cells<RHUI_CellMessage>("B_TrackPlayMode").Single(c => c.musicID == "0102");
		Assert.Equal(new[] { "Title: Blossom 02", "Medal: GOLD" }, Shown(cell.gameObject));
		TestGame.Run("click UIManager/B_TrackPlayMode/ListPanel/Grid/" + cell.name, "wait 0.1");
		Assert.Equal("Blossom 02", GameObject.Find("F_Popup/Anchor_Center/1_intro_Window_track/SongTitle").GetComponent<UILabel>().text);
	}

	[Fact]
	public void BossGoldAddsTheHiddenSongToItsEpisodeList()
	{
		TestGame.Setup();
		Lobby(UI_SCENE_STATE.TrackPlay);
		Assert.DoesNotContain(Data.GetTrackList(1, 3), t => t.songID == "0116");
		// For the boss song 0115, 3000 is not enough for Gold and leaves 0116 hidden; 3600 is, and
		// 0116 is appended at the end of episode 1-3's list.
		ClearTrack("0115", 3000);
		Assert.DoesNotContain(Data.GetTrackList(1, 3), t => t.songID == "0116");
		ClearTrack("0115", 3600);
		Assert.Equal("0116", Data.GetTrackList(1, 3).Last().songID);

		Lobby(UI_SCENE_STATE.TrackPlay);
		Assert.Contains(Cells<RHUI_CellMessage>("B_TrackPlayMode"), c => c.musicID == "0116");
	}

	[Fact]
	public void LockedEpisodeListIsEmpty()
	{
		TestGame.Setup();
		Assert.Empty(Data.GetTrackList(2, 1));
		Lobby(UI_SCENE_STATE.TrackPlay);
		// Channel 2 being locked, the track list holds only channel 1: 3 episode headers and 15
		// songs, 5 per episode, every id starting with 01.
		Assert.Equal(3, Cells<RHUI_CellTitleInfo>("B_TrackPlayMode").Length);
		Assert.Equal(15, Cells<RHUI_CellMessage>("B_TrackPlayMode").Length);
		Assert.All(Cells<RHUI_CellMessage>("B_TrackPlayMode"), c => Assert.StartsWith("01", c.musicID));
	}

	// After UnlockAll the header over the track or jukebox list shows the channel of the cell under it: Ann's
	// at the top, then Wayne's and Lita's as drags of a channel's height scroll the list.
	[Theory]
	[InlineData(1, "B_TrackPlayMode", 1900)]
	[InlineData(3, "D_JukeBoxMode", 2200)]
	public void ListHeaderShowsTheChannelOfTheCellDraggedUnderIt(int modeButton, string screen, int channelHeight)
	{
		TestGame.Setup();
		TestGame.Lobby();
		TestGame.Run("click UIManager/Debug/UnlockAll", "wait 1", "click UIManager/GameModeButtons/ModeButton" + modeButton, "wait 0.5");
		string[][] channels = { new[] { "characterNameList0: Channel Ann", "themeNameList0: Cherry Blossom Love" },
			new[] { "characterNameList1: Channel Wayne", "themeNameList1: Alien Attack" }, new[] { "characterNameList2: Channel Lita", "themeNameList2: Nightmare" } };
		for (int c = 0; c < 3; c++)
		{
			// Channel 0 is checked at the top, each later one after one drag of item12 by a
			// channel's height, which differs between the two lists: 1900 and 2200.
			if (c > 0) TestGame.Run("drag UIManager/" + screen + "/ListPanel/Grid/item12 " + channelHeight, "wait 0.1");
			Assert.Equal(channels[c], Shown(GameObject.Find("UIManager/" + screen + "/ListHeader")));
		}
	}

	[Fact]
	public void RandomScoreEntersTheTop5InOrderAndTheLowestDropsOut()
	{
		TestGame.Setup();
		// Enabling Easy directly lets its button work without clearing stages first.
		Data.playerData.playerInformation.enableRandomLevel.Add(LEVEL_OF_DIFFICULTY.Easy);
		Lobby(UI_SCENE_STATE.RandomPlay);
		TestGame.Run("click UIManager/C_RandomPlayMode/Easy");
		// The clears below record random Easy scores because selectedStageInfo names that mode and
		// level.
		TestGame.Main.selectedStageInfo.sceneState = UI_SCENE_STATE.RandomPlay;
		TestGame.Main.selectedStageInfo.randomLevel = LEVEL_OF_DIFFICULTY.Easy;
		// Five scores fill the top 5; 350 by Wayne then enters at index 2 and 100 drops out,
		// giving 500, 400, 350, 300, 200.
		foreach (int score in new[] { 500, 300, 400, 100, 200 })
			Clear(score);
		TestGame.Main.selectedStageInfo.character = CHARACTER.MC_WAYNE;
		Clear(350);

		var top = Data.GetRandomBestScores(LEVEL_OF_DIFFICULTY.Easy);
		Assert.Equal(new[] { 500, 400, 350, 300, 200 }, top.Select(s => s.score));
		Assert.Equal(CHARACTER.MC_WAYNE, top[2].character);

		TestGame.Run("click UIManager/C_RandomPlayMode/Easy", "wait 0.1");
		// The intro shows the best, 500, of the scores just recorded.
		Assert.Equal(new[] { "RandomLevel: EASY", "Theme: Cherry Blossom Love", "BestScore: 500", "Tracks: 3 Tracks" }, Shown(GameObject.Find("F_Popup/Anchor_Center/1_intro_Window_random")));
	}

	[Fact]
	public void HardAndShuffleStayLockedUntil335IsCleared()
	{
		TestGame.Setup();
		TestGame.Lobby();
		// The sum numbers a stage by its digits, e.g. 3-3-4 as 334, so every stage below 335 is
		// cleared and only 3-3-5 is left.
		for (int c = 1; c <= 3; c++)
			for (int e = 1; e <= 3; e++)
				for (int s = 1; s <= 5; s++)
					if (c * 100 + e * 10 + s < 335)
						Data.StageCleared(RHData.GetID(c, e, s), new[] { true, false, false });
		Assert.True(Data.GetRandomEnabled(LEVEL_OF_DIFFICULTY.Easy));
		Assert.True(Data.GetRandomEnabled(LEVEL_OF_DIFFICULTY.Normal));
		Lobby(UI_SCENE_STATE.RandomPlay);
		// Locked levels open no intro window; Hard shows its lock notice in its balloon.
		TestGame.Run("click UIManager/C_RandomPlayMode/Hard", "click UIManager/C_RandomPlayMode/Shuffle", "wait 0.1");
		Assert.Null(GameObject.Find("F_Popup/Anchor_Center/1_intro_Window_random"));
		Assert.Equal(Data.GetNoticeMessage(NOTICE_MESSAGE.lock_Random_Hard), GameObject.Find("UIManager/C_RandomPlayMode/Hard/Balloon/BalloonText").GetComponent<UILabel>().text);

		// Clearing 3-3-5 opens Hard and Shuffle; the lobby is loaded again before Shuffle is
		// tried.
		Data.StageCleared(RHData.GetID(3, 3, 5), new[] { true, false, false });
		Lobby(UI_SCENE_STATE.RandomPlay);
		TestGame.Run("click UIManager/C_RandomPlayMode/Shuffle", "wait 0.1");
		Assert.Equal("SHUFFLE", GameObject.Find("F_Popup/Anchor_Center/1_intro_Window_random/RandomLevel").GetComponent<UILabel>().text);
		Assert.True(Data.GetRandomEnabled(LEVEL_OF_DIFFICULTY.Hard));
	}

	[Fact]
	public void ShufflePicksOneSongFromEachGrade()
	{
		TestGame.Setup();
		// Each grade lists the two songs its pick may be; Assert.Contains below requires the g-th
		// id to equal one of them.
		string[][] grades = { new[] { "0101", "0106" }, new[] { "0111", "0201" }, new[] { "0206", "0211" }, new[] { "0301", "0306" }, new[] { "0311", "0315" } };
		// Twenty draws give the random picks many chances to fall outside a grade.
		for (int i = 0; i < 20; i++)
		{
			var ids = Data.randomHandler.GetRandomSongIds(LEVEL_OF_DIFFICULTY.Shuffle);
			Assert.Equal(5, ids.Count);
			for (int g = 0; g < 5; g++)
				Assert.Contains(ids[g], grades[g]);
			// Hard draws 3 songs with no repeats.
			Assert.Equal(3, Data.randomHandler.GetRandomSongIds(LEVEL_OF_DIFFICULTY.Hard).Distinct().Count());
		}
	}

	// The jukebox with song id selected and played.
	static RHUI_JukeBoxHandler PlayJukebox(string id)
	{
		// Each call starts a fresh game; the cell is selected before Play, and 2 s of waiting lets
		// the music run.
		TestGame.Setup();
		Lobby(UI_SCENE_STATE.JukeBox);
		var cell = Cells<RHUI_JukeboxCellMessage>("D_JukeBoxMode").Single(c => c.musicID == id);
		TestGame.Run("click UIManager/D_JukeBoxMode/ListPanel/Grid/" + cell.name, "click UIManager/D_JukeBoxMode/Play", "wait 2");
		return GameObject.Find("UIManager/D_JukeBoxMode").GetComponent<RHUI_JukeBoxHandler>();
	}

	[Fact]
	public void SelectedSongPlaysItsClipAndMovesTheSlider()
	{
		var jukebox = PlayJukebox("0115");
		Assert.True(jukebox.audioSource.isPlaying);
		Assert.Same(Resources.Load("MRSound/mr_boss"), jukebox.audioSource.clip);
		Assert.True(jukebox.uiSlider.sliderValue > 0);
		float value = jukebox.uiSlider.sliderValue;
		TestGame.Run("wait 1");
		// The slider follows playback time, so it keeps rising after another second.
		Assert.True(jukebox.uiSlider.sliderValue > value);
		Assert.Equal("0115", RHUI_UIData.Instance.jukeboxSongID);
		// While playing, the Play button is replaced by Pause.
		Assert.Null(GameObject.Find("UIManager/D_JukeBoxMode/Play"));
		Assert.NotNull(GameObject.Find("UIManager/D_JukeBoxMode/Pause"));
	}

	[Fact]
	public void PauseThenPlayResumesAtThePausedTime()
	{
		var jukebox = PlayJukebox("0103");
		TestGame.Run("click UIManager/D_JukeBoxMode/Pause", "wait 1");
		float paused = jukebox.audioSource.time;
		Assert.False(jukebox.audioSource.isPlaying);
		// About 2 s played before the pause, so the held time is over 1 s and stays fixed through
		// the wait.
		Assert.True(paused > 1f);
		TestGame.Run("click UIManager/D_JukeBoxMode/Play");
		Assert.True(jukebox.audioSource.isPlaying);
		// Resuming starts within 0.1 s of the paused time, not from the beginning.
		Assert.InRange(jukebox.audioSource.time, paused, paused + 0.1f);
		TestGame.Run("wait 1");
		Assert.True(jukebox.audioSource.time > paused + 0.5f);
	}

	[Fact]
	public void MusicEndingOnItsOwnReturnsToStopped()
	{
		var jukebox = PlayJukebox("0103");
		// 25 s must outlast 0103's clip; its natural end clears the clip, zeroes the slider,
		// brings Play back and hides every PlayingMark.
		TestGame.Run("wait 25");
		Assert.False(jukebox.audioSource.isPlaying);
		Assert.Null(jukebox.audioSource.clip);
		Assert.Equal(0f, jukebox.uiSlider.sliderValue);
		Assert.NotNull(GameObject.Find("UIManager/D_JukeBoxMode/Play"));
		Assert.Null(GameObject.Find("UIManager/D_JukeBoxMode/Pause"));
		Assert.DoesNotContain(Cells<UILabel>("D_JukeBoxMode"), l => l.name == "PlayingMark" && l.gameObject.activeInHierarchy);
	}
}
