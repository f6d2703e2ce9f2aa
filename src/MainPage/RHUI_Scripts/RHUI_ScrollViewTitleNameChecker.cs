/*
 * Tags a scroll cell with the channel that its title display should show.
 */
using UnityEngine;

public class RHUI_ScrollViewTitleNameChecker : MonoBehaviour 
{
	[HideInInspector]
	public USER_SELCTED_CHARCTER channel;
}
