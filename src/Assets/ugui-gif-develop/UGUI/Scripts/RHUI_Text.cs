/*
 * Puts text writing and colouring behind one base class whose methods do nothing, with subclasses
 * for an NGUI label and a tk2d text mesh; the tk2d version calls Commit after each change so the
 * mesh is rebuilt.
 */
using UnityEngine;

public class RHUI_Text
{
	
	public virtual void WriteText(string text)
	{
	}
	
	public virtual void ChageColor(Color color)
	{
		
	}
	
	
}

public class RHUI_Text_NGUI : RHUI_Text
{
	public UILabel nguiLabel;
	
	public override void WriteText(string text)
	{
		nguiLabel.text = text;
	}
	
	public override void ChageColor(Color color)
	{
		nguiLabel.color = color;
	}
}

public class RHUI_Text_TK2D : RHUI_Text
{
	public tk2dTextMesh tk2dText;
	
	public override void WriteText(string text)
	{
		tk2dText.text = text;
		tk2dText.Commit();
		Debug.Log("asdg");
	}
	
	public override void ChageColor(Color color)
	{
		tk2dText.color = color;
		tk2dText.Commit();
	}
}
