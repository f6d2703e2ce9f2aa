/*
 * Static helpers that clone a prefab as a child of a scroll view container and attach scroll
 * components. The creation helpers chain together: CreateCellWithComponent calls
 * CreateCellWithName, which calls CreateCell, and each adds one step to the clone.
 */
using UnityEngine;
 
public class RHUI_ScrollViewCreator: MonoBehaviour 
{
	
	//=================================== CreateCell
	public static GameObject CreateCell( GameObject parentObj, GameObject sourceObj )
	{
		GameObject sObj = ( GameObject )Instantiate( sourceObj );
		// Setting transform.parent keeps the clone's world transform, so local scale and position
		// are reset afterwards to place it at the parent's origin at unit scale.
		sObj.transform.parent = parentObj.transform;
		
		sObj.transform.localScale	= new Vector3 ( 1.0f, 1.0f, 1.0f );
		sObj.transform.localPosition	= new Vector3 ( 0.0f, 0.0f, 0f );
		
		return sObj;
	}
	//=========================================================
	//=================================== CreateCellWithName
	public static GameObject CreateCellWithName( GameObject parentObj, GameObject sourceObj, string name )
	{
		GameObject sObj = CreateCell(parentObj, sourceObj);
		
		sObj.name = name;
		
		return sObj;
	}
	//=========================================================
	//=================================== CreateCellWithComponent
	public static GameObject CreateCellWithComponent( GameObject parentObj, GameObject sourceObj, string name, UIDraggablePanel targetPanel)
	{
		GameObject sObj = CreateCellWithName(parentObj, sourceObj, name);
		
		AddDragPanelComponent(sObj, targetPanel);
		
		return sObj;
	}
	//=========================================================
	//=================================== AddDragPanelComponent
	public static void AddDragPanelComponent ( GameObject targetObj, UIDraggablePanel targetPanel )
	{
		UIDragPanelContents dragPanel = targetObj.AddComponent< UIDragPanelContents >();
		// The added UIDragPanelContents is pointed at targetPanel, so dragging the cell scrolls
		// that panel.
		dragPanel.draggablePanel = targetPanel;
	}
	//=========================================================
	//=================================== AddNameCheckerComponent
	public static void AddNameCheckerComponent ( GameObject targetObj, int curChannel)
	{
		RHUI_ScrollViewTitleNameChecker nameCheck = targetObj.AddComponent< RHUI_ScrollViewTitleNameChecker >();
		// The int is cast straight to the channel enum, and RHUI_ScrollViewTitleNameChange later
		// reads it back as a list index.
		nameCheck.channel = (USER_SELCTED_CHARCTER)curChannel;
	}
	//=========================================================
}
