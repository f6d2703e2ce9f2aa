/*
 * Forwards a click on a cell to the jukebox object: it highlights the cell, then sends
 * SetSelectCell with the cell's GameObject. The static targetObj is shared by every cell, and
 * Start looks it up by name only while it is null.
 */
using UnityEngine;

public class RHUI_JukeboxCellMessage : MonoBehaviour 
{
	private static GameObject targetObj;
	private static RHUI_JukeBoxHandler jukeboxHandler;

	[HideInInspector]
	public string musicID;

	void Awake()
	{
		targetObj = null;	
	}

	private void Start()
	{
		if (targetObj != null)
		{
			return;	
		}
		Transform jb_Transform = GameObject.Find("UIManager").transform.Find("D_JukeBoxMode");
		targetObj = jb_Transform.gameObject;
	}

	private void OnClick()
	{
		RHUI_JukeboxCellInfo cell = this.gameObject.GetComponent<RHUI_JukeboxCellInfo>();
		cell.ActiveHighlight();
		targetObj.SendMessage("SetSelectCell", this.gameObject);
	}
}
