// Story mode: a stage chosen in the lobby, played, cleared; its missions, the next stage and the unlocks.
using System.Linq;
using QuameZa.Data;
using UnityEngine;
using Xunit;

public class StoryTests
{
	/// <summary>
	/// Shorthand for the saved progress the assertions read.
	/// </summary>
	static RHPlayerData.PlayerInfo Progress => TestGame.Main.dataManager.playerData.playerInformation;

	[Fact]
	public void ClearingAStageOpensTheNextAndKeepsOnlyTheMissionsMet()
	{
		TestGame.Setup();
		TestGame.Lobby();
		// A fresh lobby shows the tutorial popup; it is closed first, then Stage1 opens its stage
		// popup.
		TestGame.Run("click F_Popup/Anchor_Center/MessagePopup/Tutorial/Close", "click UIManager/A_StoryMode/StageButtons/Stage1");
		// Mission2 is the combo-5 mission, GetID(1, 1, 1, 1) below, the one this play must fail.
		Assert.Equal("Reach a 5 combo", GameObject.Find("UIManager/A_StoryMode/StagePopup/Mission2").GetComponent<UILabel>().text);
		// The waits cover the tutorial and the dialogue, whose two lines take a tap each.
		TestGame.Run("click UIManager/A_StoryMode/StagePopup/Play", "wait 3.6", "wait 4", "tap", "wait 0.2", "tap");
		TestGame.RunToMusicTime(0f);
		// Each note is waited for by music time; if hit times fall on whole seconds, those at 5,
		// 9, 13, 17 and 21 s give hitTime % 4 == 1 and stay untapped, so runs of taps stay at
		// three.
		foreach (var note in GameObject.Find("GameManager").GetComponent<RHGameManager>().noteMgr.inputNote)
		{
			TestGame.RunToMusicTime(note.hitTime);
			if (note.hitTime % 4 != 1) TestGame.Run("tap");    // every fourth note missed: the combo stays under 5
		}
		// Time for the song to end and the lobby to load with the result.
		UnityPlayer.Run(12f);

		Assert.Equal(SCENE.LOBBY, UnityPlayer.LoadedScene);
		Assert.Contains(RHData.GetID(1, 1, 2), Progress.enableStageList);
		Assert.Contains(RHData.GetID(1, 1, 1, 0), Progress.earnedAchievementList);
		Assert.DoesNotContain(RHData.GetID(1, 1, 1, 1), Progress.earnedAchievementList);
		Assert.Contains(RHData.GetID(1, 1, 1, 2), Progress.earnedAchievementList);
		Assert.True(GameObject.Find("UIManager/StoryResult") != null);
	}

	[Fact]
	public void AfterAnAutoPlayedStageTheCheckboxAndAutoPlayAgree()
	{
		TestGame.Setup();
		TestGame.Lobby();
		TestGame.Run("click UIManager/Debug/AutoPlay", "click F_Popup/Anchor_Center/MessagePopup/Tutorial/Close", "click UIManager/A_StoryMode/StageButtons/Stage1");
		// With AutoPlay on, every one of the stage's 20 notes is hit PERFECT; the waits cover the
		// intro, the dialogue taps and the song.
		TestGame.Run("click UIManager/A_StoryMode/StagePopup/Play", "wait 1", "tap", "wait 7", "tap", "wait 0.2", "tap", "wait 35");
		Assert.Equal(SCENE.LOBBY, UnityPlayer.LoadedScene);
		Assert.Equal(20, TestGame.Main.stageResult.perpect);
		// After the stage AutoPlay is off and the checkbox shows it; one click turns it on again.
		Assert.False(GameObject.Find("UIManager/Debug/AutoPlay").GetComponent<UICheckbox>().isChecked);
		Assert.False(TestGame.Main.debug_AutoPlay);
		TestGame.Run("click UIManager/Debug/AutoPlay");
		Assert.True(TestGame.Main.debug_AutoPlay);
	}

	[Fact]
	public void EachChannelShowsOnlyItsOwnEpisodes()
	{
		TestGame.Setup();
		TestGame.Lobby();
		// After UnlockAll, NextChannel shows only channel 2's episode title and PrevChannel only
		// channel 1's, so no title from the other channel stays on screen.
		TestGame.Run("click UIManager/Debug/UnlockAll", "wait 0.5", "click UIManager/A_StoryMode/ChannelButtons/NextChannel", "wait 1");
		Assert.Equal(new[] { "EpisodeTitle21: Episode 2-1" }, Program.Show().Split('\n').Where(l => l.StartsWith("EpisodeTitle")));
		TestGame.Run("click UIManager/A_StoryMode/ChannelButtons/PrevChannel", "wait 1");
		Assert.Equal(new[] { "EpisodeTitle13: Episode 1-3" }, Program.Show().Split('\n').Where(l => l.StartsWith("EpisodeTitle")));
	}

	[Fact]
	public void ClearingTheLastStageOfTheFirstChannelOpensTrackPlayAndItsNotice()
	{
		TestGame.Setup();
		TestGame.Lobby();
		// The clear of 1-3-5 alone opens track play, queues its notice and opens 2-1-1.
		Assert.False(TestGame.Main.dataManager.GetModeEnabled(UI_SCENE_STATE.TrackPlay));
		TestGame.Main.dataManager.StageCleared(RHData.GetID(1, 3, 5), new[] { true, false, false });
		Assert.True(TestGame.Main.dataManager.GetModeEnabled(UI_SCENE_STATE.TrackPlay));
		Assert.Contains(NOTICE_MESSAGE.trackPlayModeOpened, TestGame.Main.dataManager.GetNoticeList());
		Assert.Contains(RHData.GetID(2, 1, 1), Progress.enableStageList);
	}
}
