// This game's content for the player stand-in: the scenes in build order and the prefabs loaded from Resources.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static partial class Game
{
	// Builds the player for this game: resources folder, PlayerPrefs file (null: memory only), scenes, prefabs.
	public static void Setup(string prefsPath)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		UnityPlayer.Reset();
		UnityPlayer.ResourcesFolder = ResourcesFolder();
		if (prefsPath != null)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(prefsPath)));
			UnityPlayer.PlayerPrefsPath = prefsPath;
		}

		UnityPlayer.RegisterScene(SCENE.CI, BuildCiLogo);
		UnityPlayer.RegisterScene(SCENE.INTRO, BuildIntro);
		UnityPlayer.RegisterScene(SCENE.TITTLE, BuildTitle);
		UnityPlayer.RegisterScene(SCENE.LOBBY, BuildLobby);
		UnityPlayer.RegisterScene(SCENE.LOADING_STAGE, BuildLoading);
		UnityPlayer.RegisterScene(SCENE.IN_GAME_UI, BuildGameScene);
		UnityPlayer.RegisterScene(SCENE.TUTORIAL, BuildTutorial);
		foreach (BACKGROUND background in Enum.GetValues(typeof(BACKGROUND)))
		{
			var bg = background;
			UnityPlayer.RegisterScene(bg.ToString(), () => BuildBackground(bg));
		}
		RegisterPrefabs();
	}

	public static void Start()
	{
		UnityPlayer.LoadFirstScene(SCENE.CI);
	}

	static string ResourcesFolder()
	{
		for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
		{
			string path = Path.Combine(dir.FullName, "src", "Assets", "Resources");
			if (Directory.Exists(path)) return path;
		}
		throw new DirectoryNotFoundException("src/Assets/Resources");
	}
}
