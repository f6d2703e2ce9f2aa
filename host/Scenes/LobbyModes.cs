// The lobby's track play, random play and jukebox screens, with the track and random popups under F_Popup.
using System.Collections.Generic;
using UnityEngine;

public static partial class Game
{
	static readonly string[] CharacterNames = { "Ann", "Wayne", "Lita" };
	static readonly string[] ThemeNames = { "Cherry Blossom Love", "Alien Attack", "Nightmare" };

	/// <summary>
	/// Adds the track handler to the screen and gives it its character select, its list view and
	/// the three cell templates it clones. The song popup is built separately under popupAnchor and
	/// is not stored on the handler.
	/// </summary>
	static RHUI_TrackPlayHandler BuildTrackScreen(GameObject screen, GameObject root, GameObject popupAnchor)
	{
		var handler = screen.AddComponent<RHUI_TrackPlayHandler>();
		handler.characterSelect = CharacterSelect(screen);
		handler.listViewParent = ListView(screen, out handler.daggablePanel);
		// This cell holds only the collider; the track handler clones it as the wrapper for each
		// episode's title cell.
		handler.listViewEmptyCell = UnityPlayer.Asset(() => ListCell(Build.Obj("EmptyCell")));
		handler.listViewTitleCell = TitleCell();
		handler.listViewMusicCell = UnityPlayer.Asset(() =>
		{
			var cell = Build.Comp<RHUI_CellInfo>("TrackCell");
			ListCell(cell.gameObject);
			cell.gameObject.AddComponent<RHUI_CellMessage>();
			cell.musicTitle = Build.Label("Title", cell.gameObject);
			cell.medalList = new List<GameObject>();
			// Medals are added as bronze, silver, gold, so medalList index 0 is bronze and index 2
			// is gold.
			foreach (string medal in new[] { "BRONZE", "SILVER", "GOLD" })
				cell.medalList.Add(Build.Label("Medal", cell.gameObject, medal).gameObject);
			return cell.gameObject;
		});

		// The song popup that RHUI_CellMessage finds; its Play sends GoGamePlay to the UIManager.
		var popup = Build.Obj("1_intro_Window_track", popupAnchor, null, false);
		var info = popup.AddComponent<RHUI_TrackPlayPopup>();
		info.episodeInfo = Build.Label("SongEpisode", popup);
		info.musicTiteInfo = Build.Label("SongTitle", popup);
		info.bpmInfo = Build.Label("BPM", popup);
		info.difficultyBar = new List<GameObject>();
		// Eight difficulty labels, each a star, are kept in list order.
		for (int i = 0; i < 8; i++)
			info.difficultyBar.Add(Build.Label("Difficulty", popup, "*").gameObject);
		info.targetObject = root;
		// Play targets the popup's own PlayGame rather than root, unlike the random popup's Play,
		// which calls root's GoGamePlay directly.
		Build.Button("Play", popup, popup, "PlayGame");
		return handler;
	}

	static RHUI_RandomPlayHandler BuildRandomScreen(GameObject screen, GameObject root, GameObject popupAnchor)
	{
		var handler = screen.AddComponent<RHUI_RandomPlayHandler>();
		handler.characterSelect = CharacterSelect(screen);

		var popup = Build.Obj("1_intro_Window_random", popupAnchor, null, false);
		// Unlike the track popup, this popup is kept on the handler as randomPlayPopup.
		var info = handler.randomPlayPopup = popup.AddComponent<RHUI_RandomPlayPopup>();
		info.difficultyInfo = Build.Label("RandomLevel", popup);
		info.musicTitleInfo = new List<UILabel>();
		for (int i = 0; i < 4; i++)
			info.musicTitleInfo.Add(Build.Label("Theme", popup));
		info.maxScoreInfo = Build.Label("BestScore", popup);
		info.trackCountInfo = Build.Label("Tracks", popup);
		Build.Button("Play", popup, root, "GoGamePlay");

		// These three arrays are read by the same index, so they must stay the same length and
		// order, and the index is also cast to LEVEL_OF_DIFFICULTY. For i = 2 the button is Hard:
		// it sends GoHardLevel to the screen, shows lock_Random_Hard, and has difficulty value 2.
		// Easy and Normal share lock_RandomMode.
		string[] levels = { "Easy", "Normal", "Hard", "Shuffle" };
		string[] functions = { "GoEasyLevel", "GoNormalLevel", "GoHardLevel", "GoShuffle" };
		NOTICE_MESSAGE[] locks = { NOTICE_MESSAGE.lock_RandomMode, NOTICE_MESSAGE.lock_RandomMode, NOTICE_MESSAGE.lock_Random_Hard, NOTICE_MESSAGE.lock_Random_Shuffle };
		for (int i = 0; i < levels.Length; i++)
		{
			var button = Build.Obj(levels[i], screen);
			// NGUI sends clicks only to objects that have a collider, so each level button needs
			// this box.
			button.AddComponent<BoxCollider>();
			var message = button.AddComponent<RHUI_RandomPlayMessage>();
			message.targetObject = screen;
			message.fuctionName = functions[i];
			var active = button.AddComponent<RHUI_RandomPlayButtonActive>();
			active.diffculty = (LEVEL_OF_DIFFICULTY)i;
			active.randomPlayMessage = message;
			active.ballonMessage = Balloon(button, locks[i]);
			// The order matters: index 0 is the locked label and index 1 the open one, as on the
			// character buttons.
			active.activeList = new List<GameObject> { Build.Label("Locked", button, levels[i] + " locked").gameObject, Build.Label("Open", button, levels[i]).gameObject };
		}
		return handler;
	}

	static RHUI_JukeBoxHandler BuildJukeboxScreen(GameObject screen, GameObject root)
	{
		var handler = screen.AddComponent<RHUI_JukeBoxHandler>();
		// The jukebox plays through its own audio source; with playOnAwake off it stays silent
		// until a track is started.
		handler.audioSource = screen.AddComponent<AudioSource>();
		handler.audioSource.playOnAwake = false;
		handler.listViewParent = ListView(screen, out handler.daggablePanel);
		handler.listViewEmptyCell = UnityPlayer.Asset(() => ListCell(Build.Obj("EmptyCell")));
		handler.listViewTitleCell = TitleCell();
		handler.listViewMusicCell = UnityPlayer.Asset(() =>
		{
			var cell = Build.Comp<RHUI_JukeboxCellInfo>("JukeboxCell");
			ListCell(cell.gameObject);
			cell.gameObject.AddComponent<RHUI_JukeboxCellMessage>();
			cell.musicTitle = Build.Label("Title", cell.gameObject);
			cell.playingMark = Build.Label("PlayingMark", cell.gameObject, "PLAYING").gameObject;
			cell.playingBackgroundTile = Build.Label("Highlight", cell.gameObject, "SELECTED").gameObject;
			// The highlight starts hidden, since only the playing cell should show it.
			cell.playingBackgroundTile.SetActive(false);
			return cell.gameObject;
		});
		handler.uiSlider = Build.Comp<UISlider>("ProgressSlider", screen);
		// The progress bar starts empty.
		handler.uiSlider.sliderValue = 0;
		handler.playBarAnim = Build.Anim(Build.Obj("PlayBar", screen), Build.Clip("niddle_intro", 0.5f), Build.Clip("niddle_outro", 0.5f));
		handler.lpRotationAnim = Build.Anim(Build.Obj("LP", screen), Build.Clip("lp_rotation", 2f, WrapMode.Loop));
		// Neither the needle (0.5 s intro and outro) nor the 2 s looping record spin plays on
		// load; the handler starts them itself.
		handler.playBarAnim.playAutomatically = handler.lpRotationAnim.playAutomatically = false;

		// Play starts shown and Pause hidden, and each is linked to the other through otherButton
		// so they can swap.
		handler.playButton = JukeboxButton("Play", screen, "PlayJukeBox", true);
		handler.pauseButton = JukeboxButton("Pause", screen, "PauseJukeBox", false);
		handler.playButton.otherButton = handler.pauseButton;
		handler.pauseButton.otherButton = handler.playButton;
		// Stop has no swap partner, so it is a plain button sending StopJukeBox to the screen.
		Build.Label("Label", Build.Button("Stop", screen, screen, "StopJukeBox"), "STOP");
		Build.Comp<RHUI_JukeboxMessage>("JukeboxMessage", screen).jukeboxhandler = screen;
		return handler;
	}

	static RHUI_JukeboxButton JukeboxButton(string name, GameObject screen, string function, bool active)
	{
		// The button sends the given function name to the screen, and its label is the name in
		// upper case, e.g. "Pause" becomes "PAUSE".
		var button = Build.Button(name, screen, screen, function, active);
		Build.Label("Label", button, name.ToUpper());
		return button.AddComponent<RHUI_JukeboxButton>();
	}

	// The scrolled list: a panel that the cells drag and its grid, enabled by the handler once the cells are in,
	// right of the screen's buttons; the header over its top cell shows that cell's channel.
	static UIGrid ListView(GameObject screen, out UIDraggablePanel panel)
	{
		var panelObject = Build.Obj("ListPanel", screen);
		panelObject.AddComponent<UIPanel>();
		panel = panelObject.AddComponent<UIDraggablePanel>();
		var grid = Build.Comp<UIGrid>("Grid", panelObject);
		// The row height of 100 matches the 100-unit height of every ListCell collider, so cells
		// stack without gaps or overlap.
		grid.cellHeight = 100;
		grid.enabled = false;
		panelObject.transform.localPosition = new Vector3(1000, 0, 0);
		// Build.Fill gives each of the header's three lists three entries, one per channel,
		// matching CharacterNames and ThemeNames.
		var header = Build.Fill(Build.Comp<RHUI_ScrollViewTitleNameChange>("ListHeader", screen), ("backgroundList", 3), ("characterNameList", 3), ("themeNameList", 3));
		header.transform.localPosition = panelObject.transform.localPosition;
		for (int i = 0; i < 3; i++)
		{
			// Entry i belongs to channel i, so i = 0 reads "Channel Ann" with the theme "Cherry
			// Blossom Love".
			header.characterNameList[i].AddComponent<UILabel>().text = "Channel " + CharacterNames[i];
			header.themeNameList[i].AddComponent<UILabel>().text = ThemeNames[i];
		}
		return grid;
	}

	// A list cell with a collider of the cell's size, as NGUI's widget colliders: drags and the list header find it.
	static GameObject ListCell(GameObject cell)
	{
		// The collider is 600 wide and 100 high, exactly one grid row.
		cell.AddComponent<BoxCollider>().size = new Vector3(600, 100, 1);
		return cell;
	}

	// An episode title cell (track list and jukebox): channel name, episode number, NEW mark.
	static GameObject TitleCell()
	{
		return UnityPlayer.Asset(() =>
		{
			// The channel and episode labels are added in CharacterNames order, so index i is the
			// 0-based channel that the track handler passes to SetCellTitleInfo.
			var title = Build.Comp<RHUI_CellTitleInfo>("TitleCell");
			title.episodeLabelList = new List<GameObject>();
			title.episodeLabelNumberList = new List<GameObject>();
			foreach (string name in CharacterNames)
			{
				title.episodeLabelList.Add(Build.Label("Channel", title.gameObject, name).gameObject);
				title.episodeLabelNumberList.Add(Build.Label("Episode", title.gameObject).gameObject);
			}
			title.newMark = Build.Label("New", title.gameObject, "NEW").gameObject;
			return title.gameObject;
		});
	}

	// The character choice: the chosen character shown, and a button per character (locked ones show a balloon).
	static RHUI_CharacterSelect CharacterSelect(GameObject screen)
	{
		var select = Build.Comp<RHUI_CharacterSelect>("CharacterSelect", screen);
		select.selectButtons = Build.Comp<RHUI_CharacterSelectButtons>("CharacterButtons", select.gameObject);
		select.selectButtons.characterSelectButtonsList = new List<GameObject>();
		select.characterList = new List<GameObject>();
		for (int i = 0; i < CharacterNames.Length; i++)
		{
			select.characterList.Add(Build.Label("SelectedCharacter", select.gameObject, CharacterNames[i]).gameObject);
			// Every shown character starts hidden; OpenTrackPlay later activates the selected one.
			select.characterList[i].SetActive(false);
			// Message names count from 1, so Ann's button at index 0 sends SelectCharacter1 and
			// Lita's at index 2 sends SelectCharacter3.
			var button = Build.Button(CharacterNames[i], select.selectButtons.gameObject, select.gameObject, "SelectCharacter" + (i + 1));
			var active = button.AddComponent<RHUI_CharacterButtonActive>();
			// The loop index doubles as the character value, so CharacterNames must follow
			// USER_SELCTED_CHARCTER's order.
			active.buttonCharacter = (USER_SELCTED_CHARCTER)i;
			active.buttonMessage = button.GetComponent<UIButtonMessage>();
			active.activeList = new List<GameObject> { Build.Label("Locked", button, CharacterNames[i] + " locked").gameObject, Build.Label("Open", button, CharacterNames[i]).gameObject };
			// Ann, at index 0, gets no balloon, while Wayne and Lita each get their own lock
			// notice.
			if (i > 0)
				active.ballonMessage = Balloon(button, i == 1 ? NOTICE_MESSAGE.lock_Chracter_Wayne : NOTICE_MESSAGE.lock_Chracter_Lita);
			select.selectButtons.characterSelectButtonsList.Add(button);
		}
		return select;
	}
}
