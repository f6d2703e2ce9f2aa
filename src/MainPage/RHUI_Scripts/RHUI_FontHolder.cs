/*
 * Maps each font in fontList by its object name. MakeDict must run before fontDict is read, and a
 * later font with the same name replaces the earlier one.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_FontHolder : MonoBehaviour 
{
	public List<Object> fontList;

	public Dictionary<string, Object> fontDict = new Dictionary<string, Object>();

	//=================================== MakeDict
	public void MakeDict()
	{
		fontDict.Clear();
		foreach (Object font in fontList)
		{
			fontDict[font.name] = font;
		}
	}
	//=========================================================
}
