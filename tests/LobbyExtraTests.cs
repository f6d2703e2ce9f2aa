// The lobby's notices, locks, options, debug tools, social reports, item shop, rank list and story result.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuameZa.Data;
using UnityEngine;
using Xunit;

public class LobbyExtraTests
{
	const string Popup = "F_Popup/Anchor_Center/MessagePopup/";

	/// <summary>
	/// Reads the label at a full hierarchy path, so assertions check what the screen shows, not the
	/// data behind it.
	/// </summary>
	static string Text(string path) => GameObject.Find(path).GetComponent<UILabel>().text;

	/// <summary>
	/// Each call points UnityPlayer.Log at a fresh list, so only lines logged after the call are
	/// kept; the tests call it after Lobby to leave out the lobby's startup lines.
	/// </summary>
	static List<string> CaptureLog()
	{
		var log = new List<string>();
		UnityPlayer.Log = line => log.Add(line);
		return log;
	}

	[Fact]
	public void TwoQueuedNoticesShowOneAfterAnotherAndOnlyOnce()
	{
		TestGame.Setup();
		var data = TestGame.Main.dataManager;
		// Emptying the list makes the two notices added next the only ones, shown in list order:
		// track play, then random play.
		data.GetNoticeList().Clear();
		data.GetNoticeList().AddRange(new[] { NOTICE_MESSAGE.trackPlayModeOpened, NOTICE_MESSAGE.randomPlayModeOpened });
		TestGame.Lobby();
		TestGame.Run("wait 1");
		Assert.Equal(data.GetNoticeMessage(NOTICE_MESSAGE.trackPlayModeOpened), Text(Popup + "Window/Message"));

		TestGame.Run("click " + Popup + "Back", "wait 1");
		Assert.Equal(data.GetNoticeMessage(NOTICE_MESSAGE.randomPlayModeOpened), Text(Popup + "Window/Message"));

		// No window, an empty list and nothing on a second lobby load show that each notice is
		// consumed once it is shown.
		TestGame.Run("click " + Popup + "Back", "wait 1");
		Assert.Null(GameObject.Find(Popup + "Window"));
		Assert.Empty(data.GetNoticeList());

		TestGame.Lobby();
		Assert.Null(GameObject.Find(Popup + "Window"));
	}

	[Fact]
	public void LockedModeButtonShowsItsBalloonAndSendsNothing()
	{
		TestGame.Setup();
		TestGame.Lobby();
		// ModeButton1 is locked for a fresh player, so the click keeps the Episode state and the
		// story screen and shows the lock notice in the button's balloon instead.
		TestGame.Run("click UIManager/GameModeButtons/ModeButton1", "wait 0.5");
		Assert.Equal(UI_SCENE_STATE.Episode, RHUI_UIData.Instance.sceneState);
		Assert.NotNull(GameObject.Find("UIManager/A_StoryMode"));
		Assert.Equal(TestGame.Main.dataManager.GetNoticeMessage(NOTICE_MESSAGE.lock_TrackMode), Text("UIManager/GameModeButtons/ModeButton1/Balloon/BalloonText"));
	}

	[Fact]
	public void VolumeSetInOptionsIsLoadedNextStart()
	{
		// A unique temp folder keeps this prefs file apart from other runs; both Setup calls get
		// the same path so the second start reads what the first one saved.
		string prefs = Path.Combine(Path.GetTempPath(), "rh-lobbyextra-" + System.Guid.NewGuid().ToString("N"), "PlayerPrefs.txt");
		TestGame.Setup(prefs);
		TestGame.Lobby();
		TestGame.Run("click UIManager/OptionButton", "wait 0.5", "click F_Popup/Anchor_Center/OptionPopup/MasterVolume/Slider");
		TestGame.Run("key LeftArrow", "key LeftArrow", "click F_Popup/Anchor_Center/OptionPopup/SFXVolume/Slider", "key LeftArrow");
		// The volumes must survive quit, since the second Setup reads only the prefs file.
		TestGame.Run("wait 0.1", "quit");

		TestGame.Setup(prefs);
		Assert.Equal(0.75f, TestGame.Main.GetVolumeInfo().master);
		Assert.Equal(0.625f, TestGame.Main.GetVolumeInfo().sfx);
	}

	[Fact]
	public void ReviewAndOptionPopupsCloseAndOptionOpensAgain()
	{
		TestGame.Setup();
		// Index 0 puts the review request ahead of any queued notice, so it is the first popup the
		// lobby opens.
		TestGame.Main.dataManager.GetNoticeList().Insert(0, NOTICE_MESSAGE.requestReview);
		TestGame.Lobby();
		var log = CaptureLog();
		TestGame.Run("wait 1", "click " + Popup + "ReviewPopup/Close", "wait 0.5");
		Assert.Null(GameObject.Find(Popup + "ReviewPopup"));
		// Closing the review popup must not open a link, which would appear as a log line starting
		// with OpenURL.
		Assert.DoesNotContain(log, l => l.StartsWith("OpenURL"));
		for (int i = 0; i < 2; i++)
		{
			TestGame.Run("click UIManager/OptionButton", "wait 0.5");
			Assert.Contains("Title: Options", Program.Show());
			TestGame.Run("click F_Popup/Anchor_Center/OptionPopup/Close", "wait 0.5");
			Assert.DoesNotContain("Title: Options", Program.Show());
		}
	}

	[Fact]
	public void UnlockAllOpensEveryStageAndResetClosesThem()
	{
		TestGame.Setup();
		TestGame.Lobby();
		TestGame.Run("click UIManager/Debug/UnlockAll", "wait 0.5");
		// UnlockAll must enable all 45 stages: 3 channels, 3 episodes each, 5 stages each.
		for (int c = 1; c <= 3; c++)
			for (int e = 1; e <= 3; e++)
				for (int s = 1; s <= 5; s++)
					Assert.True(TestGame.Main.GetStoryStageEnabled(c, e, s));

		// Reset returns to a fresh player: only 1-1-1 stays open, checked against the next stage
		// and the last one.
		TestGame.Run("click UIManager/Debug/Reset", "wait 0.5");
		Assert.True(TestGame.Main.GetStoryStageEnabled(1, 1, 1));
		Assert.False(TestGame.Main.GetStoryStageEnabled(1, 1, 2));
		Assert.False(TestGame.Main.GetStoryStageEnabled(3, 3, 5));
	}

	[Fact]
	public void Combo50ReportsCombo10AndCombo50Once()
	{
		TestGame.Setup();
		TestGame.Lobby();
		var log = CaptureLog();
		TestGame.Main.stageResult.maxCombo = 50;
		TestGame.Main.dataManager.StageCleared(RHData.GetID(1, 1, 1), new[] { true, false, false });
		TestGame.Run("wait 0.2");
		// Combo 50 passes the combo 10 and combo 50 thresholds but not 100; Single asserts exactly
		// one report each for the one clear.
		Assert.Single(log, l => l == "Social: achievement lyJ0fEAIQIA 100"); // Combo10
		Assert.Single(log, l => l == "Social: achievement lyJ0fEAIQIQ 100"); // Combo50
		Assert.DoesNotContain(log, l => l.StartsWith("Social: achievement lyJ0fEAIQIg")); // Combo100

		log.Clear();
		// A repeat clear with the same combo reports nothing, so achievements already sent are not
		// sent again.
		TestGame.Main.dataManager.StageCleared(RHData.GetID(1, 1, 1), new[] { true, false, false });
		TestGame.Run("wait 0.2");
		Assert.DoesNotContain(log, l => l.StartsWith("Social:"));
	}

	[Fact]
	public void ClearingEveryStageOfChannel1ReportsChannel1Clear()
	{
		TestGame.Setup();
		TestGame.Lobby();
		var log = CaptureLog();
		for (int e = 1; e <= 3; e++)
			for (int s = 1; s <= 5; s++)
			{
				TestGame.Main.dataManager.StageCleared(RHData.GetID(1, e, s), new[] { false, false, false });
				TestGame.Run("wait 0.2");
				// The log keeps growing, and the expected value is true only for the 15th clear,
				// 1-3-5: the report must be absent after each earlier clear and present after that
				// one.
				Assert.Equal(e == 3 && s == 5, log.Contains("Social: achievement lyJ0fEAIQCw 100"));
			}
	}

	[Fact]
	public void RandomClearReportsLevelAchievementAndLeaderboard()
	{
		TestGame.Setup();
		TestGame.Lobby();
		var log = CaptureLog();
		TestGame.Main.stageResult.score = 12345;
		TestGame.Main.dataManager.RandomCleared(LEVEL_OF_DIFFICULTY.Easy, 12345, CHARACTER.JULY_ANN);
		Assert.Contains("Social: achievement lyJ0fEAIQGQ 100", log); // EazyClear
		Assert.Contains("Social: leaderboard lyJ0fEAIQKQ 12345", log); // RandomEazy
	}

	[Fact]
	public void BuyingTakesTheCostOnlyWhenCoinsSuffice()
	{
		TestGame.Setup();
		var user = TestGame.Main.userInfo;
		// Set before the lobby loads so the shop label starts at 1,000, with a thousands
		// separator.
		user.coin = 1000;
		TestGame.Lobby();
		Assert.Equal("1,000", Text("UIManager/Shop/CoinTicket/coinLabel"));
		user.ownedItem[ITEM.COMBO_START] = 0;
		TestGame.Run("click UIManager/Shop/ComboStart", "click UIManager/Shop/Buy", "wait 0.1");
		Assert.Equal(1, user.ownedItem[ITEM.COMBO_START]);
		// 1000 coins down to 100 means COMBO_START costs 900.
		Assert.Equal(100, user.coin);
		Assert.Equal(1, PlayerPrefs.GetInt("ITEM_COMBO_START"));
		Assert.Equal("1", Text("UIManager/Shop/ComboStart/Count/OwnedComboStart"));
		TestGame.Run("wait 0.1");
		Assert.Equal("100", Text("UIManager/Shop/CoinTicket/coinLabel"));

		// With 100 coins against a cost of 900, the second purchase must change neither the count,
		// the coins nor the label.
		TestGame.Run("click UIManager/Shop/Buy", "wait 0.2");
		Assert.Equal(1, user.ownedItem[ITEM.COMBO_START]);
		Assert.Equal(100, user.coin);
		Assert.Equal("100", Text("UIManager/Shop/CoinTicket/coinLabel"));
	}

	[Fact]
	public void OwnedComboStartMakesAPlayBeginAtCombo30()
	{
		TestGame.Setup();
		TestGame.Lobby();
		// Starting the play spends the owned COMBO_START and records it in stageStatus.usedItem.
		TestGame.Main.userInfo.ownedItem[ITEM.COMBO_START] = 1;
		TestGame.Main.StartTrackPlay(CHARACTER.JULY_ANN, TestGame.Main.GetTrackList(1, 1)[0].songID);
		Assert.Equal(0, TestGame.Main.userInfo.ownedItem[ITEM.COMBO_START]);
		Assert.Contains(TestGame.Main.stageStatus.usedItem, i => i.itemEnum == ITEM.COMBO_START);

		// A game logic component made after the start picks up the used item and begins at combo
		// 30.
		var logic = new GameObject("GameManager").AddComponent<RHGameLogic>();
		Assert.Equal(30, logic.combo);
	}

	[Fact]
	public void RankListIsSortedByScoreWithThePlayer()
	{
		TestGame.Setup();
		// Set before the lobby loads so the rank list built there includes the player's score.
		TestGame.Main.iUSER_BEST_SCORE = 150000;
		TestGame.Lobby();
		var rank = TestGame.Main.GetRankList();
		Assert.Equal(rank.Select(r => r.bestScore).OrderByDescending(s => s), rank.Select(r => r.bestScore));
		int mine = rank.FindIndex(r => r.name == "플레이어" && r.bestScore == 150000);
		Assert.True(mine >= 0);
		Assert.Equal((mine + 1).ToString(), Text("UIManager/RankList/Row" + (mine + 1) + "/rankLabel"));
		Assert.Equal("150,000", Text("UIManager/RankList/Row" + (mine + 1) + "/userScore"));
	}

	[Fact]
	public void StoryResultShowsPlayedCountsAndEarnedMissions()
	{
		TestGame.Setup();
		TestGame.Lobby();
		var main = TestGame.Main;
		// Main is left as a finished story stage leaves it: result state, stage 1-1-1 from the
		// Episode screen, the play's counts and the clear; the lobby then loads and shows the
		// result.
		main.mainState = MAIN_STATE.RESULT;
		main.selectedStageInfo = new SelectedStageInfo { stageID = RHData.GetID(1, 1, 1), sceneState = UI_SCENE_STATE.Episode };
		main.stageResult = new STAGE_RESULT { score = 345, maxCombo = 20, perpect = 15, great = 4, good = 1, bad = 0, miss = 2 };
		main.dataManager.GetNoticeList().Clear();
		// Missions 1 and 3 are met and 2 is not; the stars checked below follow these flags.
		main.dataManager.StageCleared(main.selectedStageInfo.stageID, new[] { true, false, true });
		Application.LoadLevel(SCENE.LOBBY);
		TestGame.Run("wait 3");

		const string result = "UIManager/StoryResult/";
		Assert.Equal("345", Text(result + "Score"));
		Assert.Equal("20", Text(result + "MaxCombo"));
		Assert.Equal("15", Text(result + "Perfect"));
		Assert.Equal("2", Text(result + "Miss"));
		var missions = main.GetStoryAchievementInfo(1, 1, 1);
		for (int m = 0; m < 3; m++)
			Assert.Equal(missions[m].title, Text(result + "Mission" + (m + 1)));
		Assert.NotNull(GameObject.Find(result + "MissionStar1"));
		Assert.Null(GameObject.Find(result + "MissionStar2"));
		Assert.NotNull(GameObject.Find(result + "MissionStar3"));

		// Closing returns to the story screen, the Episode state put in selectedStageInfo.
		TestGame.Run("wait 3", "click " + result + "Close", "wait 0.5");
		Assert.Null(GameObject.Find("UIManager/StoryResult"));
		Assert.NotNull(GameObject.Find("UIManager/A_StoryMode"));
	}
}
