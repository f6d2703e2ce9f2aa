// Starts the game for a test as host/ does, with PlayerPrefs in memory, and runs host commands.
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share statics and one player, so parallel runs are disabled.
/// </summary>
public static class TestGame
{
	// A fresh player with this game's scenes and prefabs; a fresh RHSMainManager and lobby state.
	public static void Setup(string prefsPath = null)
	{
		Game.Setup(prefsPath);
		// These statics outlive a test, so each one is reset.
		SetStatic(typeof(RHSMainManager), "instance", null);
		SetStatic(typeof(RHUI_UIData), "instance", null);
		SetStatic(typeof(RHUI_ChannelSelect), "currentChannel", USER_SELCTED_CHARCTER.Default);
		SetStatic(typeof(RHUI_ChannelSelect), "prevChannel", USER_SELCTED_CHARCTER.Default);
		RHUI_Episode.curEpState = EPISODE_STATE.Default;
		RHUI_UIManager.IsGamePlay = false;
	}

	// The lobby as the title leaves it: the data saver kept, the lobby loaded.
	public static void Lobby()
	{
		UnityPlayer.LoadFirstScene(SCENE.LOBBY);
		Object.Instantiate(UnityPlayer.Asset(Game.DataSaver));
		// Half a second of frames lets the lobby objects start.
		UnityPlayer.Run(0.5f);
	}

	public static void Run(params string[] commands)
	{
		foreach (string c in commands) Program.Run(c);
	}

	public static RHSMainManager Main => RHSMainManager.Instance;

	public static AudioSource Music => GameObject.Find("GameManager/AudioManager")?.GetComponent<AudioSource>();

	// Runs until a song's music starts (the intro sequence before it), then until its music time reaches t.
	public static void RunToMusicTime(float t)
	{
		// Stops after 3600 frames even if the music never starts. Half a step of slack counts a
		// time that falls within the frame as reached.
		for (int i = 0; i < 60 * 60 && !(Music != null && Music.isPlaying && Music.time >= t - UnityPlayer.FixedStep / 2); i++) UnityPlayer.Frame();
	}

	static void SetStatic(System.Type type, string field, object value)
	{
		// An unknown field name makes GetField return null, which throws here.
		type.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).SetValue(null, value);
	}
}
