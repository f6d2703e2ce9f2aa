// Replacement for NGUI 2.x (asset-store plugin): UIWidget, UILabel, UISprite.
// Only the members Radiohammer's scripts call; the widgets hold state, nothing is drawn.
// A label is "visible" when it is enabled and its gameObject is activeInHierarchy.
using UnityEngine;

/// <summary>Base of NGUI's drawn elements: here only the tint.</summary>
public abstract class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}
}

/// <summary>A text widget.</summary>
public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	/// <summary>As NGUI 2.x: a null text is stored as "".</summary>
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}

/// <summary>A widget showing one sprite of an atlas, chosen by name.</summary>
public class UISprite : UIWidget
{
	string mSpriteName;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
