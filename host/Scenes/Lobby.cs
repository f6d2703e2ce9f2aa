// Scene Lobby_Renewal: the "UIManager" with the mode buttons, the story screen and the stage popup.
// The track, random, jukebox and result screens and the lobby popups are built in the files beside this one.
using System.Collections.Generic;
using UnityEngine;

public static partial class Game
{
	static readonly string[] ModeNames = { "Story", "Track", "Random", "Jukebox" };

	static void BuildLobby()
	{
		Camera();
		var root = Build.Obj("UIManager");
		var ui = root.AddComponent<RHUI_UIManager>();
		// Popups hang under F_Popup/Anchor_Center, a root separate from the UIManager.
		var popupAnchor = Build.Obj("Anchor_Center", Build.Obj("F_Popup"));

		ui.gameModeHandler = Build.Comp<RHUI_GameModeHandler>("GameModeHandler", root);
		var modeButtons = Build.Obj("GameModeButtons", root);
		ui.modeButtonList = new List<RHUI_ModeButtonActive>();
		// Mode buttons 1 to 3 each send OnGameModeButton1, 2 or 3 to the UIManager object through
		// RHUI_ModeButtonMessage.
		for (int i = 1; i <= 3; i++)
		{
			var button = Build.Obj("ModeButton" + i, modeButtons);
			button.AddComponent<BoxCollider>();
			var message = button.AddComponent<RHUI_ModeButtonMessage>();
			message.targetObject = root;
			message.methodName = "OnGameModeButton" + i;
			var active = Build.Comp<RHUI_ModeButtonActive>("State", button);
			// activeList holds the open label first and the locked label second.
			active.activeList = new List<GameObject> { Build.Label("Open", active.gameObject, "Mode " + i).gameObject, Build.Label("Locked", active.gameObject, "Locked " + i).gameObject };
			// Lock messages are counted from lock_TrackMode: button 1 gets lock_TrackMode, and
			// buttons 2 and 3 get the next two NOTICE_MESSAGE values.
			active.ballonMessage = Balloon(button, (NOTICE_MESSAGE)((int)NOTICE_MESSAGE.lock_TrackMode + i - 1));
			ui.modeButtonList.Add(active);
		}

		var screens = new List<GameObject>();
		// The order matters: indexes 0 to 4 go to the story, track, random, jukebox and result
		// builders below, and the same list becomes the button switch's buttonsList. All five
		// screens start inactive.
		foreach (string name in new[] { "A_StoryMode", "B_TrackPlayMode", "C_RandomPlayMode", "D_JukeBoxMode", "E_Result" })
			screens.Add(Build.Obj(name, root, null, false));
		ui.parentButtonSwitch = Build.Comp<RHUI_ParentButtonSwitch>("ParentButtonSwitch", root);
		ui.parentButtonSwitch.buttonsList = screens;
		ui.parentButtonSwitch.gameModeButton = modeButtons;

		ui.storyModeHandler = BuildStoryScreen(screens[0], root);
		ui.trackPlayHandler = BuildTrackScreen(screens[1], root, popupAnchor);
		ui.randomPlayHandler = BuildRandomScreen(screens[2], root, popupAnchor);
		ui.jukeBoxHandler = BuildJukeboxScreen(screens[3], root);
		ui.resultHandler = BuildResultScreens(screens[4], root);
		// The popups are built last. The track and random screens also take the popup anchor.
		ui.messagePopup = BuildLobbyPopups(root, popupAnchor);
	}

	// A locked button's word balloon: shown with its lock message when the locked button is clicked.
	static RHUI_WordBallonMessage Balloon(GameObject button, NOTICE_MESSAGE lockMessage)
	{
		// The balloon component sits on the button object itself, and its balloon object starts
		// inactive.
		var balloon = button.AddComponent<RHUI_WordBallonMessage>();
		balloon.lockMessage = lockMessage;
		balloon.ballonObject = Build.Obj("Balloon", button, null, false);
		balloon.ballonLabel = Build.Label("BalloonText", balloon.ballonObject);
		return balloon;
	}

	static RHUI_StroyModeHandler BuildStoryScreen(GameObject screen, GameObject root)
	{
		var story = screen.AddComponent<RHUI_StroyModeHandler>();
		var hs = screen;

		story.channel = Build.Comp<RHUI_ChannelSelect>("ChannelSelect", hs);
		var channelButtons = Build.Comp<RHUI_ChannelSelectButtons>("ChannelButtons", hs);
		// Both channel buttons send their message to the story screen object, where
		// RHUI_StroyModeHandler is.
		channelButtons.selectButtonList = new List<GameObject> { Build.Button("PrevChannel", channelButtons.gameObject, hs, "GoPrevChannel"), Build.Button("NextChannel", channelButtons.gameObject, hs, "GoNextChannel") };
		story.channel.channelButtons = channelButtons;
		story.channel.channelList = new List<GameObject>();
		// The channels are built in the order Ann, Wayne, Lita and start inactive. The episode
		// loop below reaches them by index c - 1.
		foreach (string name in new[] { "Ann", "Wayne", "Lita" })
			story.channel.channelList.Add(Build.Label("Channel" + name, story.channel.gameObject, "Channel " + name, false).gameObject);
		story.channel.noiseList = new List<GameObject> { Build.Obj("Noise", story.channel.gameObject) };

		story.episode = Build.Comp<RHUI_Episode>("Episode", hs);
		story.episode.episodeWholeList = new List<GameObject>();
		story.episode.activeButtonWholeList = new List<GameObject>();
		story.episode.inactiveButtonWholeList = new List<GameObject>();
		// Each channel object holds its own episodes: RHUI_ChannelSelect hides the previous channel with them.
		for (int c = 1; c <= 3; c++)
			for (int e = 1; e <= 3; e++)
			{
				// c runs over the channels and e over the episodes, so the three whole lists are
				// channel-major with nine entries each at index (c-1)*3 + (e-1). For example,
				// channel 2 episode 3 is at index 5.
				var channel = story.channel.channelList[c - 1];
				var title = Build.Label("EpisodeTitle" + c + e, channel, "Episode " + c + "-" + e, false).gameObject;
				story.episode.episodeWholeList.Add(title);
				for (int s = 1; s <= 5; s++)
					BuildStage(title, e, s);
				story.episode.activeButtonWholeList.Add(Build.Obj("EpisodeOn" + c + e, channel));
				story.episode.inactiveButtonWholeList.Add(Build.Obj("EpisodeOff" + c + e, channel));
			}
		// Episode buttons 1 to 3 send GoEpisode1, 2 or 3 to the story screen object.
		for (int e = 1; e <= 3; e++)
			Build.Button("Episode" + e, hs, hs, "GoEpisode" + e);

		story.onAir = Build.Comp<RHUI_OnAir>("OnAir", hs);
		story.onAir.entranceAnim = Build.Anim(Build.Obj("Entrance", story.onAir.gameObject), Build.Clip("onair_entrance", 0.5f));
		story.onAir.idleAnim = Build.Anim(Build.Obj("Idle", story.onAir.gameObject), Build.Clip("onair_idle", 1f, WrapMode.Loop));
		// switchObjectList has OFF AIR at index 0 and ON AIR at index 1, and both start inactive.
		story.onAir.switchObjectList = new[] { Build.Label("OffAir", story.onAir.gameObject, "OFF AIR", false).gameObject, Build.Label("OnAir", story.onAir.gameObject, "ON AIR", false).gameObject };

		story.stageButtonControl = Build.Comp<RHUI_StageButton>("StageButtons", hs);
		story.stageButtonControl.stageButtonList = new List<GameObject>();
		for (int s = 1; s <= 5; s++)
		{
			// Stage buttons 1 to 5 send OpenStagePopup1 to 5 to the story screen object, and the
			// list keeps them in that order.
			var button = Build.Button("Stage" + s, story.stageButtonControl.gameObject, hs, "OpenStagePopup" + s);
			Build.Label("Label", button, "Stage " + s);
			story.stageButtonControl.stageButtonList.Add(button);
		}

		var popup = Build.Obj("StagePopup", hs, null, false);
		story.stagePopup = popup.AddComponent<RHUI_StageSelectPopup>();
		story.stagePopup.stageinfo = Build.Label("StageInfo", popup);
		story.stagePopup.missionList = new List<UILabel>();
		story.stagePopup.starMark = new List<GameObject>();
		for (int m = 1; m <= 3; m++)
		{
			story.stagePopup.missionList.Add(Build.Label("Mission" + m, popup));
			// starMark alternates off and on for each mission: the off star is at index 2(m-1) and
			// the on star at 2(m-1)+1, so mission 2's on star is at index 3.
			story.stagePopup.starMark.Add(Build.Label("Star" + m + "Off", popup, "[ ]").gameObject);
			story.stagePopup.starMark.Add(Build.Label("Star" + m + "On", popup, "[*]").gameObject);
		}
		// targetPlayGameObject points the popup back at the UIManager. The Play and Close buttons
		// send their messages to the popup's own object.
		story.stagePopup.targetPlayGameObject = root;
		Build.Button("Play", popup, popup, "PlayGame");
		Build.Button("Close", popup, popup, "InActivePopup");
		return story;
	}

	// A stage of an episode: its lock mark and its mission stars.
	static void BuildStage(GameObject episode, int episodeNumber, int stageNumber)
	{
		var stage = Build.Comp<RHUI_Stage>("Stage" + stageNumber, episode);
		stage.episodeNumber = episodeNumber;
		stage.stageNumber = stageNumber;
		stage.lockMark = Build.Label("Lock", stage.gameObject, "stage " + stageNumber + " locked").gameObject;
		// The looping idle clip's object also gets an RHUI_AnimationDelay.
		stage.stageAnimation = Build.Anim(Build.Obj("StageAnimation", stage.gameObject), Build.Clip("stage_idle", 1f, WrapMode.Loop));
		stage.stageAnimation.gameObject.AddComponent<RHUI_AnimationDelay>();
		stage.emptyStarMark = Build.Obj("EmptyStars", stage.gameObject);
		stage.starMark = new List<GameObject>();
		stage.starAnimationList = new List<Animation>();
		for (int i = 1; i <= 3; i++)
		{
			var star = Build.Label("Star" + i, stage.gameObject, "stage " + stageNumber + " star " + i);
			stage.starMark.Add(star.gameObject);
			// Each star label gets its own 0.5-second star clip. starAnimationList keeps the same
			// order as starMark.
			stage.starAnimationList.Add(Build.Anim(star.gameObject, Build.Clip("star", 0.5f)));
		}
		// The locked background comes first and the open background second.
		stage.stageBackgroungList = new List<GameObject> { Build.Obj("LockedBackground", stage.gameObject), Build.Obj("OpenBackground", stage.gameObject) };
	}
}
