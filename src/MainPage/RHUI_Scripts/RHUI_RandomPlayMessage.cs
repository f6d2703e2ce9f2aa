/*
 * Forwards a click to targetObject by calling the method named fuctionName, but only while this
 * component is enabled.
 */
using UnityEngine;

public class RHUI_RandomPlayMessage : MonoBehaviour 
{
	public GameObject targetObject;
	
	public string fuctionName;

	
	//=================================== OnClick
	void OnClick()
	{
		if (!enabled)
			return;
		
		if (targetObject != null)
		{
			targetObject.SendMessage(fuctionName);
		}
	}
	//=========================================================
}
