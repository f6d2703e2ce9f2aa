// Replacement for 2D Toolkit (tk2d, asset-store plugin): only the members Radiohammer's scripts call.
// The sprites' Play/Stop/SetFrame do nothing, the text mesh holds its text and colour; nothing is drawn.
using UnityEngine;

/// <summary>tk2d's build settings: the scripts set the asset platform ("4x").</summary>
public static class tk2dSystem
{
	static string mCurrentPlatform = "";

	public static string CurrentPlatform
	{
		get { return mCurrentPlatform; }
		set { mCurrentPlatform = value ?? ""; }
	}
}

/// <summary>A sprite collection (named by tk2dRuntime.ISpriteCollectionForceBuild).</summary>
public class tk2dSpriteCollectionData : MonoBehaviour
{
}

/// <summary>The older tk2d animated sprite: Play and Stop its default clip.</summary>
public class tk2dAnimatedSprite : MonoBehaviour
{
	public void Play() { }
	public void Stop() { }
}

/// <summary>The newer tk2d sprite animator: SetFrame on the current clip, then Play it.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public void Play() { }
	public void SetFrame(int currFrame) { }
}

/// <summary>A text mesh: tk2d rebuilds the mesh on Commit(); here text and color are only held.</summary>
public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;

	public void Commit() { }
}
