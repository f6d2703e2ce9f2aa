/*
 * Relays random-play menu actions. Each difficulty choice records the chosen level and configures
 * the entry popup, while character calls pass straight through to characterSelect. The private Go
 * methods can be invoked by name through SendMessage, which reaches private methods, as
 * RHUI_RandomPlayMessage sends. CurrentLevel holds the last difficulty given to OpenEnterPopup and
 * reads Default until one is chosen.
 */
using UnityEngine;

public class RHUI_RandomPlayHandler : MonoBehaviour 
{
	public RHUI_CharacterSelect characterSelect;
	
	public RHUI_RandomPlayPopup randomPlayPopup;
	
	private LEVEL_OF_DIFFICULTY currentLevel = LEVEL_OF_DIFFICULTY.Default;
	
	public LEVEL_OF_DIFFICULTY CurrentLevel
	{
		get{ return currentLevel; } 
		private set{ currentLevel = value; }
	}
	//=================================== GoEasyLevel
	private void GoEasyLevel()
	{
		OpenEnterPopup(LEVEL_OF_DIFFICULTY.Easy);
	}
	//=========================================================
	//=================================== GoNormalLevel
	private void GoNormalLevel()
	{
		OpenEnterPopup(LEVEL_OF_DIFFICULTY.Normal);
	}
	//=========================================================
	//=================================== GoHardLevel
	private void GoHardLevel()
	{
		OpenEnterPopup(LEVEL_OF_DIFFICULTY.Hard);
	}
	//=========================================================
	//=================================== GoShuffle
	private void GoShuffle()
	{
		OpenEnterPopup(LEVEL_OF_DIFFICULTY.Shuffle);
	}
	//=========================================================
	//=================================== SetSelectedCharacter
	public void SetSelectedCharacter(USER_SELCTED_CHARCTER selectedCharacter)
	{
		// Only stores the choice; OpenRandomPlay later activates whatever character is stored
		// here.
		characterSelect.NowSelectedCharacter = selectedCharacter;
	}
	//=========================================================
	//=================================== InactiveAllCharacter
	public void InactiveAllCharacter()
	{
		characterSelect.InactiveSelectedAllCharacter();
	}
	//=========================================================
	//=================================== OpenRandomPlay
	public void OpenRandomPlay()
	{
		characterSelect.ActiveSelectedCharacter(characterSelect.NowSelectedCharacter);
	}
	//=========================================================
	//=================================== OpenEnterPopup
	public void OpenEnterPopup(LEVEL_OF_DIFFICULTY levelOfDifficulty)
	{
		// The level is kept here as well as handed to the popup, so other code can read it through
		// CurrentLevel.
		CurrentLevel = levelOfDifficulty;
		
		randomPlayPopup.SetPopupInfo(levelOfDifficulty);
	}
	//=========================================================
}
