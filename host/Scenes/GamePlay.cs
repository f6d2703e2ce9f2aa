// Scenes Loading, gameScene_renewal, tutorial and the BACKGROUND scenes, and the character and manager prefabs.
using System.Collections.Generic;
using UnityEngine;

public static partial class Game
{
	// Where `tap` (no path) and `item` touch: the play field is empty there, the item box is tagged "GameItem".
	public static readonly Vector3 ItemBoxPosition = new Vector3(500, 200, 10);

	static void BuildLoading()
	{
		// The label goes with the loader, which RHStageLoader destroys when the stage is loaded.
		var loader = Build.Comp<RHStageLoader>("StageLoader", null, "GameStarter");
		Build.Label("LoadingLabel", Build.Obj("Loading", loader.gameObject), "Loading...");
	}

	static void BuildGameScene()
	{
		// The main camera gets a GLTest whose values list starts out empty rather than null.
		Camera().AddComponent<GLTest>().values = new List<float>();
		Build.Comp<Camera>("BackgroundCamera", null, "BackgroundCamera");
		Build.Comp<RHAudioSourcePool>("AudioSourcePool", null, "AudioSourcePool");

		var root = Build.Obj("GameManager");
		var game = root.AddComponent<RHGameManager>();
		// The manager, logic, input and item logic share one root object. Their references run
		// both ways (logic to item logic and back, logic to game manager and back), so each side
		// can reach the other.
		var logic = game.logicMgr = root.AddComponent<RHGameLogic>();
		game.inputMgr = root.AddComponent<RHInput>();
		logic.itemLogicMgr = root.AddComponent<RHBoxItemLogic>();
		logic.itemLogicMgr.logicMgr = logic;
		logic.gameMgr = game;
		root.AddComponent<RHTEMP_FeverGUI>();

		game.audioMgr = Build.Comp<CAudio>("AudioManager", root);
		// The music source is a second component on the AudioManager object. playOnAwake is off,
		// so the music starts only when it is played.
		game.audioMgr.musicAudioSource = game.audioMgr.gameObject.AddComponent<AudioSource>();
		game.audioMgr.musicAudioSource.playOnAwake = false;
		game.noteMgr = Build.Comp<CNote>("NoteManager", root);
		game.noteMgr.gameMgr = game;
		// currentSongInfo starts as a new SongInfoTemp, not null.
		game.noteMgr.currentSongInfo = new SongInfoTemp();
		// One Cani is assigned to both the game manager and the logic, and it shares the game's
		// audio manager.
		game.aniMgr = logic.aniMgr = Build.Comp<Cani>("AniManager", root);
		game.aniMgr.audioMgr = game.audioMgr;

		// The receivers of the game manager's broadcasts.
		var fade = Build.Comp<RHFadeInOut>("FadeInOut", root);
		// The renderer starts disabled. The three clips below are added in order, so fadeIn
		// becomes the Animation's default clip.
		fade.gameObject.AddComponent<MeshRenderer>().enabled = false;
		fade.fadeIn = Build.Clip("fade_in", 1f);
		fade.fadeOut = Build.Clip("fade_out", 1f);
		fade.WhiteInOut = Build.Clip("white_in_out", 0.5f);
		Build.Anim(fade.gameObject, fade.fadeIn, fade.fadeOut, fade.WhiteInOut).playAutomatically = false;
		var fever = Build.Comp<RH_FeverObject>("FeverObject", root);
		// The fever label and the white-out object both start inactive.
		fever.feverObject = Build.Label("FeverEffect", fever.gameObject, "FEVER!", false).gameObject;
		fever.whiteOutObject = Build.Obj("WhiteOut", fever.gameObject, null, false);
		Build.Comp<RHU_InActiveAtStart>("HideAtStart", fever.gameObject);
		// The white-out's end (an animation event) turns the fever effect and the white-out off.
		var whiteOut = Build.Clip("white_out", 0.5f);
		// The event time equals the clip length, so InActiveObj fires on the clip's last frame at
		// 0.5 seconds.
		whiteOut.AddEvent(new AnimationEvent { time = whiteOut.length, functionName = "InActiveObj" });
		Build.Anim(fever.whiteOutObject, whiteOut);
		fever.whiteOutObject.AddComponent<RHAU_InActiveObject>().targetObj = new[] { fever.feverObject, fever.whiteOutObject };
		var enableComp = Build.Comp<RHUEnableCompAwake>("EnableCompAwake", root);
		// The MeshRenderer is added to the same object as the RHUEnableCompAwake and given to it
		// as its target.
		enableComp.targetComp = enableComp.gameObject.AddComponent<MeshRenderer>();
		Build.Comp<RH_SendMassageReceiver>("SendMessageReceiver", root);
		var clear = Build.Comp<RHClear>("ClearSound", root);
		clear.clip = new AudioClip("clear", 2f);
		clear.gameObject.AddComponent<AudioSource>().playOnAwake = false;
		// No list counts are passed, so Fill only supplies CoinDrop's unset GameObject and
		// component fields and leaves its lists and arrays as they are.
		var coin = Build.Fill(Build.Comp<RHCoinDrop>("CoinDrop", root));
		coin.gameObject.AddComponent<AudioSource>().playOnAwake = false;

		// Beat, scene animation and monsters, driven by the AniManager's delegates.
		var aim = Build.Comp<RHAimingPoint>("AimingPoint", root);
		aim.onNoteAni = Build.Clip("aim_note", 0.3f);
		aim.onNoteHalfAni = Build.Clip("aim_note_half", 0.3f);
		aim.beatAni = Build.Clip("aim_beat", 0.5f);
		aim.onEnable = Build.Clip("aim_enable", 0.3f);
		aim.onDisable = Build.Clip("aim_disable", 0.3f);
		// beatAni is passed first, so it becomes the default clip. Nothing plays automatically.
		Build.Anim(aim.gameObject, aim.beatAni, aim.onNoteAni, aim.onNoteHalfAni, aim.onEnable, aim.onDisable).playAutomatically = false;
		Build.Comp<RHUChangeSizeAwake>("AimSize", aim.gameObject).targetSize = Vector3.one * 1.2f;
		var scene = Build.Comp<RHAnimationScene>("SceneAnimation", root);
		var sequences = new List<AnimationClip>();
		// The loop increments the enum, so every integer value from INTRO to RETIRE inclusive gets
		// a 1-second clip named after it (for example scene_INTRO), stored in value order.
		for (var s = SEQUENCE.INTRO; s <= SEQUENCE.RETIRE; s++) sequences.Add(Build.Clip("scene_" + s, 1f));
		scene.seqAnimations = sequences.ToArray();
		Build.Anim(scene.gameObject, scene.seqAnimations).playAutomatically = false;
		// The item box comes out on an item note and goes when picked.
		var box = Build.Comp<RHAnimationItemBox>("ItemBoxAnimation", root);
		// The box starts inactive and tagged "GameItem". It has a collider at ItemBoxPosition, so
		// a touch there hits it once it is active.
		box.itemBox = Build.Obj("ItemBox", box.gameObject, "GameItem", false);
		box.itemBox.AddComponent<BoxCollider>();
		box.itemBox.transform.position = ItemBoxPosition;
		var pool = Build.Comp<RH_MonsterPooling>("MonsterPool", root);
		var monster = Build.Comp<RHUSequencerMonster>("Monster_A", pool.gameObject);
		Build.Anim(monster.gameObject, Build.Clip("monster_attack", 1f)).playAutomatically = false;
		// The pool's monsterResourceList is used as already created by the component; this code
		// only appends the one monster.
		pool.monsterResourceList.Add(new RH_MonsterPooling.MonsterResource { monsterObject = monster.gameObject });

		// The HUD gets the game manager and logic built above, because its widgets hold references
		// to them.
		BuildHud(game, logic);
	}

	static void BuildHud(RHGameManager game, RHGameLogic logic)
	{
		var hud = Build.Obj("InGameUI");
		var life = Build.Comp<RHUI_LifeSlider>("LifeSlider", hud);
		life.logicMgr = logic;
		life.sliderAniSpeed = 150f;
		// logicMgr and the slider speed are set first; Fill then only supplies fields that are
		// still unset.
		Build.Fill(life);
		var fever = Build.Comp<RHFeverSlider>("FeverSlider", hud);
		fever.logicMgr = logic;
		Build.Fill(fever);
		// sliderUI is read after Fill, which supplies it if it was unset, and starts at zero.
		fever.sliderUI.sliderValue = 0;
		var speaker = Build.Comp<RHUI_Speaker>("SpeakerAnimator", hud);
		speaker.logicMgr = logic;
		speaker.targetAnimator = speaker.gameObject.AddComponent<Animator>();
		var score = Build.Comp<RHScoreViewer>("Score", hud);
		// Score shows its value in a label whose text starts as "0".
		score.scoreLabe = Build.Label("ScoreLabel", score.gameObject, "0");
		var combo = Build.Comp<RHUI_ComboLebel>("Combo", hud);
		combo.logicMgr = logic;
		combo.incommingAni = Build.Clip("combo_in", 0.3f);
		combo.outAni = Build.Clip("combo_out", 0.3f);
		Build.Anim(combo.gameObject, combo.incommingAni, combo.outAni).playAutomatically = false;
		combo.comboLabel = Build.Label("ComboLabel", combo.gameObject);
		// The combo label has its own bounce clip, separate from the combo object's in and out
		// clips.
		Build.Anim(combo.comboLabel.gameObject, Build.Clip("combo_bounce", 0.2f)).playAutomatically = false;
		var title = Build.Comp<RHUI_SongTitle>("SongTitle", hud);
		title.uiSongLabel = Build.Label("SongLabel", title.gameObject);
		Build.Anim(title.gameObject, Build.Clip("song_title", 2f)).playAutomatically = false;
		Build.Fill(Build.Comp<RHUI_ShowItem>("ShowItem", hud));

		// Pause: the button tagged "Pause" pauses; the pause menu resumes (OnFinish2), restarts or exits.
		var pause = Build.Comp<RHUI_PauseScreen>("PauseScreen", hud);
		var control = pause.gameObject.AddComponent<RHUI_InGamePause>();
		control.pauseScreen = pause;
		control.audioMgr = game.audioMgr;
		// The pause button sends OnPause to the pause screen's object, where both RHUI_PauseScreen
		// and RHUI_InGamePause are. It carries the "Pause" tag and sits at (-600, 320, 10).
		pause.pauseButton = Build.Button("PauseButton", pause.gameObject, pause.gameObject, "OnPause");
		pause.pauseButton.tag = "Pause";
		pause.pauseButton.transform.position = new Vector3(-600, 320, 10);
		pause.pauseButton.AddComponent<RHUI_InGamePauseButtonSound>().audioClip = new AudioClip("pause", 0.2f);
		// PauseSound is a child button that sends Play to the pause button, which holds the
		// RHUI_InGamePauseButtonSound and its 0.2-second clip.
		Build.Button("PauseSound", pause.pauseButton, pause.pauseButton, "Play");
		pause.pauseScreen = Build.Obj("PauseMenu", pause.gameObject, null, false);
		// PauseTypo is created active and then switched off on the next line.
		pause.pauseTypo = Build.Label("PauseTypo", pause.gameObject, "PAUSE", true).gameObject;
		pause.pauseTypo.SetActive(false);
		// The pause menu's RHUI_TweenScale drives the TweenScale on the same object and names the
		// pause screen object as the next one to activate.
		var tween = pause.pauseScreen.AddComponent<RHUI_TweenScale>();
		tween.targetTweenScale = pause.pauseScreen.AddComponent<TweenScale>();
		tween.nextActiveObject = pause.gameObject;
		Build.Button("Resume", pause.pauseScreen, pause.pauseScreen, "OnResume");
		Build.Button("Restart", pause.pauseScreen, pause.gameObject, "OpenRestartPopup");
		Build.Button("Exit", pause.pauseScreen, pause.gameObject, "OpenExitPopup");
		pause.popupList = new List<GameObject>();
		// popupList is filled in this order: RestartPopup, ExitPopup, SettingPopup, all inactive
		// under the pause menu. The first two get a Yes button that sends OnRestart or OnExit to
		// the pause screen's object. SettingPopup has a null function, so it gets no button.
		foreach (var (name, function) in new[] { ("RestartPopup", "OnRestart"), ("ExitPopup", "OnExit"), ("SettingPopup", null) })
		{
			var popup = Build.Obj(name, pause.pauseScreen, null, false);
			if (function != null) Build.Button("Yes", popup, pause.gameObject, function);
			pause.popupList.Add(popup);
		}
		// Fill runs last, so every field assigned above keeps its value and only the remaining
		// ones get placeholders.
		Build.Fill(pause);

		var dialogue = game.dialogMgr = Build.Comp<RHUI_DialogueWindowManager>("DialogueWindowManager", hud);
		dialogue.gameMgr = game;
		dialogue.dialogueWindow = Build.Obj("DialogueWindow", dialogue.gameObject, null, false);
		dialogue.speakerLabel = Build.Label("Speaker", dialogue.dialogueWindow);
		dialogue.dialogueLabel = Build.Label("Dialogue", dialogue.dialogueWindow);
		dialogue.colorChanger = Build.Comp<RHDialogueColorChanger>("ColorChanger", dialogue.dialogueWindow);
		// The color changer gets its own material named "dialogue".
		dialogue.colorChanger.targetMaterial = new Material("dialogue");
		var colors = new List<RHDialogueColorChanger.DialogCharacterColor>();
		// Adds one white entry for each DIALOGUE_CHARACTER_INDEX value, in the enum's order.
		foreach (DIALOGUE_CHARACTER_INDEX c in System.Enum.GetValues(typeof(DIALOGUE_CHARACTER_INDEX)))
			colors.Add(new RHDialogueColorChanger.DialogCharacterColor { character = c, color = Color.white });
		dialogue.colorChanger.characterColorArray = colors.ToArray();
	}

	// The tutorial: its end (an animation event) loads the Loading scene.
	static void BuildTutorial()
	{
		Camera();
		var tutorial = Build.Obj("Tutorial");
		Build.Label("TutorialLabel", tutorial, "Tap when the monster reaches the aiming point!");
		tutorial.AddComponent<RHAU_LoadLevel>();
		var clip = Build.Clip("tutorial", 3f);
		// Both this clip and the sequence clip below send OnLoadLoadingScene at their end to an
		// RHAU_LoadLevel on their own object. Only this tutorial clip plays automatically.
		clip.AddEvent(new AnimationEvent { time = clip.length, functionName = "OnLoadLoadingScene" });
		Build.Anim(tutorial, clip);
		// A touch skips it: the fade and the sequence's end, whose event loads the stage.
		Build.Comp<TouchAndLoadlevel>("TouchToSkip").touchBlockTime = 0.5f;
		// The FadeIn object holds a 0.5-second clip named FadeOut, which does not play
		// automatically.
		Build.Anim(Build.Obj("FadeIn"), Build.Clip("FadeOut", 0.5f)).playAutomatically = false;
		var sequence = Build.Obj("Sequnce");
		sequence.AddComponent<RHAU_LoadLevel>();
		var end = Build.Clip("stage01_epilogue_end", 0.5f);
		end.AddEvent(new AnimationEvent { time = end.length, functionName = "OnLoadLoadingScene" });
		Build.Anim(sequence, end).playAutomatically = false;
	}

	static void BuildBackground(BACKGROUND background)
	{
		// This runs once for each BACKGROUND value, so each background scene's root is named BG_
		// plus the enum name.
		var root = Build.Obj("BG_" + background);
		Build.Obj("PlayerSpawn", root, "PlayerSpawn");
		// The marker's target tag matches the PlayerSpawn object created just above.
		Build.Comp<RHU_StickToGameObject>("SpawnMarker", root).targetObjectTag = "PlayerSpawn";
		Build.Comp<QuameZa_RestoreColor>("RestoreColor", root).targetMaterial = new Material("bg_" + background);
		Build.Comp<MeshFilter>("UV2Mesh", root).gameObject.AddComponent<QuameZa_UV2Changer>();
		Build.Comp<RHBillBoard>("BillBoard", root);
		Build.Comp<RHULookDown>("LookDown", Build.Obj("Tilt", root));
		var duck = Build.Fill(Build.Comp<RHANI_CBEffect_DuckSceneAni>("DuckScene", root));
		var duckClip = Build.Clip("duck_scene", 4f, WrapMode.Loop);
		// The 4-second looping clip fires ShowStart at 1 second and ShowEnd at 3 seconds, so each
		// loop fires both once.
		duckClip.AddEvent(new AnimationEvent { time = 1f, functionName = "ShowStart" });
		duckClip.AddEvent(new AnimationEvent { time = 3f, functionName = "ShowEnd" });
		Build.Anim(duck.gameObject, duckClip);
		// The cut-scene sprite helper: Z, X and C play its animations.
		var tool = Build.Comp<SpriteAnimationTool>("SpriteAnimationTool", root);
		tool.zKeyAnimation = Build.Clip("z_key", 0.5f);
		tool.xKeyAnimation = Build.Clip("x_key", 0.5f);
		tool.cKeyAnimation = Build.Clip("c_key", 0.5f);
		Build.Anim(tool.gameObject, tool.zKeyAnimation, tool.xKeyAnimation, tool.cKeyAnimation).playAutomatically = false;
		// ("particle", 1) gives the particle list or array one placeholder child, particle0, if
		// its element type is GameObject or a component.
		Build.Fill(tool, ("particle", 1));
	}

	static void RegisterGamePrefabs()
	{
		// A new RHMainDatabase is initialized here only to read the prefab file names. One prefab
		// path is registered for each character entry and each manager entry.
		var data = new RHMainDatabase();
		data.Init();
		foreach (var info in data.charactersInfo.Values)
		{
			string name = info.prefebFilename;
			// name is declared inside the loop, so each lambda builds the character it was
			// registered for.
			UnityPlayer.RegisterPrefab("Prefebs/Characters/" + name, () => Character(name));
		}
		foreach (var info in data.managersInfo.Values)
		{
			string name = info.prefebFilename;
			UnityPlayer.RegisterPrefab("Prefebs/Managers/" + name, () =>
			{
				var manager = Build.Comp<RHBillBoard>(name).gameObject;
				Build.Comp<RHULookDown>("Shadow", manager);
				return manager;
			});
		}
	}

	// A character: its sequences played by the AniManager's character sequences (the intro's with its sound).
	static GameObject Character(string name)
	{
		var player = Build.Comp<RH_Wayne>(name);
		// The array length is CUT_SCENE1 + 1, so any SEQUENCE whose int value is from 0 to
		// CUT_SCENE1 can index a sequencer.
		player.sequenceAni = new USSequencer[(int)SEQUENCE.CUT_SCENE1 + 1];
		for (int i = 0; i < player.sequenceAni.Length; i++)
		{
			var seq = player.sequenceAni[i] = Build.Comp<USSequencer>("Sequence" + i, player.gameObject);
			seq.Duration = 2f;
			seq.gameObject.AddComponent<RHSeqAutoRewind>();
			// Each sequencer gets an auto-rewind component and a Voice child with a 1-second clip
			// named voice plus its index, for example voice0.
			Build.Comp<RHUS_AudioEvent>("Voice", seq.gameObject).audioClip = new AudioClip("voice" + i, 1f);
		}
		return player.gameObject;
	}
}
