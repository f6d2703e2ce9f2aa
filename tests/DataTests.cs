// Progress, charts and the game data as RHSMainManager loads them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using QuameZa.Data;
using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void ProgressSavedIsReadBackByANewPlayerData()
	{
		TestGame.Setup();
		var saved = new RHPlayerData();
		saved.playerInformation.clearedStageList.Add(RHData.GetID(2, 3, 4));
		saved.playerInformation.medalInfo["0101"] = TRACK_ACHIEVEMENT.Silver;
		saved.Save();

		// A second RHPlayerData is built only after Save. The test passes only if that new
		// instance finds both the cleared stage and the Silver medal.
		var loaded = new RHPlayerData();
		Assert.Contains(RHData.GetID(2, 3, 4), loaded.playerInformation.clearedStageList);
		Assert.Equal(TRACK_ACHIEVEMENT.Silver, loaded.playerInformation.medalInfo["0101"]);
	}

	[Fact]
	public void ChartIsReadByBothParsersWithTimesPatternsAndOrder()
	{
		TestGame.Setup();
		var culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");  // a device whose decimal separator is a comma
		try
		{
			var parser = new RHNoteParser();
			parser.LoadNoteXml("Note/note_a");
			Assert.Equal(20, parser.inputNotes.Length);
			// Under de-DE a parse that follows the current culture would misread decimal points.
			// These whole-second times and the 1.5 below check that the chart is read
			// independently of culture.
			Assert.Equal(new[] { 2f, 3f, 4f }, parser.inputNotes.Take(3).Select(n => n.hitTime));
			Assert.Equal(new[] { 0, 1, 2, 3, 0 }, parser.musicNotes.Take(5).Select(n => n.pattern));
			Assert.Equal(new[] { 0, 0, 1 }, parser.itemNotes.Select(n => n.pattern));

			var music = QuameZa.XML.RHNote.ParseNoteData(Resources.Load<TextAsset>("Note/note_a"));
			// The second parser has to yield the same music notes as RHNoteParser, in the same
			// order.
			Assert.Equal(parser.musicNotes, music);
			Assert.Equal(1.5f, music[0].hitTime);
			// The first two music notes are in order, and the comparer gives -1 for that pair.
			Assert.Equal(-1, QuameZa.XML.RHNote.CompareNoteElemet(music[0], music[1]));
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}

	[Fact]
	public void ShippedDataHoldsEveryStageTrackRandomListAndString()
	{
		TestGame.Setup();
		var main = TestGame.Main;
		// The loops cover 3 × 3 × 5 = 45 stages. Each stage needs song info and three missions,
		// and the first mission must be a stage clear.
		for (int c = 1; c <= 3; c++)
			for (int e = 1; e <= 3; e++)
				for (int s = 1; s <= 5; s++)
				{
					Assert.NotEmpty(main.GetStageSongInfo(c, e, s));
					var missions = main.GetStoryAchievementInfo(c, e, s);
					Assert.Equal(3, missions.Count);
					Assert.Equal(ACHIEVEMENT_TYPE.Stage_Clear, missions[0].category);
				}
		Assert.True(main.GetSongInfo("0215").bossStage);
		Assert.Equal("Clear the stage", main.dataManager.stringHandler.GetAchievementString(ACHIEVEMENT_TYPE.Stage_Clear));

		var easy = main.dataManager.randomHandler.GetRandomSongIds(LEVEL_OF_DIFFICULTY.Easy);
		// An Easy draw gives three distinct song IDs, and a Shuffle draw gives five.
		Assert.Equal(3, easy.Distinct().Count());
		Assert.Equal(5, main.dataManager.randomHandler.GetRandomSongIds(LEVEL_OF_DIFFICULTY.Shuffle).Distinct().Count());
	}

	[Fact]
	public void HiddenSongIsLeftOutOfTheTrackListUntilUnlocked()
	{
		TestGame.Setup();
		var data = TestGame.Main.dataManager;
		var episode = RHData.GetID(1, 3);
		Assert.DoesNotContain(data.GetTrackList(1, 3), t => t.songID == "0116");
		// Adding the episode's ID to enableHiddenTrack is what brings song 0116 into the track
		// list.
		data.playerData.playerInformation.enableHiddenTrack.Add(episode);
		Assert.Contains(data.GetTrackList(1, 3), t => t.songID == "0116");
	}

	[Fact]
	public void TheIntroReachesTheLobbyThroughTheTitleAndQuitKeepsProgress()
	{
		// A new folder for each run keeps the PlayerPrefs left by earlier runs from leaking into
		// this test.
		string prefs = Path.Combine(Path.GetTempPath(), "rh-test-" + System.Guid.NewGuid(), "PlayerPrefs.txt");
		TestGame.Setup(prefs);
		Game.Start();
		// The commands run in order: about 3.5 seconds of intro, a tap on leftButton at the title,
		// then 3 more seconds to reach the lobby.
		TestGame.Run("wait 3.5", "tap leftButton", "wait 3");
		Assert.Equal(SCENE.LOBBY, UnityPlayer.LoadedScene);
		Assert.NotNull(GameObject.FindWithTag("DataSaver"));
		Assert.Equal("10", GameObject.Find("UIManager/Shop/CoinTicket/ticketLabel").GetComponent<UILabel>().text);  // the starting tickets
		TestGame.Main.dataManager.playerData.playerInformation.clearedStageList.Add(RHData.GetID(1, 1, 1));
		// Quitting has to write the added progress to the prefs file, because the second Setup
		// below reads that same path back.
		TestGame.Run("quit");

		// Calling Setup again with the same prefs path stands for a fresh launch of the game.
		TestGame.Setup(prefs);
		Assert.Contains(RHData.GetID(1, 1, 1), TestGame.Main.dataManager.playerData.playerInformation.clearedStageList);
	}
}
