/*
 * Toggles the pause overlay and picks which in-game popup is visible. EnabledPauseScreen hides the
 * objects in enabledObjectList (here only the pause button) while the overlay and its title are
 * shown, and does the reverse when unpausing. Each Open method hides every popup first, then
 * activates one by its enum index, so popupList must be ordered Restart, Exit, Setting.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_PauseScreen : MonoBehaviour
{
	// INGAME_POPUP
	enum INGAME_POPUP
	{
		Restart = 0,
		Exit,
		Setting,
		
		MaxValue,
		Default,
	}
	
	public GameObject pauseButton;
	public GameObject gageInfo;
	public GameObject score;
	public GameObject combo;
	public GameObject musicInfo;
	public GameObject pauseScreen;
	public GameObject pauseTypo;
	
	public List<GameObject> popupList;
	
	List<GameObject> enabledObjectList;
	// Use this for initialization
	void Start ()
	{
		// The list is built in Start, and EnabledPauseScreen iterates it.
		enabledObjectList = new List<GameObject>
		{
			pauseButton
		};
	}
	
	public void EnabledPauseScreen(bool isEnable)
	{
		foreach (GameObject iter in enabledObjectList)
		{
			iter.SetActive(!isEnable);
		}
		pauseScreen.SetActive(isEnable);
		pauseTypo.SetActive(isEnable);
	}
	
	void OpenRestartPopup()
	{
		InactivePopupList();	
		popupList[(int)INGAME_POPUP.Restart].SetActive(true);
	}
	void OpenExitPopup()
	{
		InactivePopupList();
		popupList[(int)INGAME_POPUP.Exit].SetActive(true);
	}
	void OpenSettingPopup()
	{
		InactivePopupList();
		popupList[(int)INGAME_POPUP.Setting].SetActive(true);
	}
	
	
	void InactivePopupList()
	{
		foreach(GameObject iter in popupList)
		{
			iter.SetActive(false);
		}
	}
}
