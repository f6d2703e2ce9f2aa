// Scenes Loading, gameScene_renewal, tutorial and the BACKGROUND scenes, and the character and manager prefabs.
using System.Collections.Generic;
using UnityEngine;

public static partial class Game
{
	static void BuildLoading() { }

	static void BuildGameScene() { }

	static void BuildTutorial() { }

	static void BuildBackground(BACKGROUND background) { }

	static void RegisterGamePrefabs() { }
}
