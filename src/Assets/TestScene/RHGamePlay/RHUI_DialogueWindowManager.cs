/*
 * Shows a stage's dialogue one line at a time. ActiveDialogueWindow looks up the stage's lines and
 * shows the first, each new touch advances a line, and after the last line the window closes and
 * the game manager's dialogueFinished is set. With no script for the stage, dialogueFinished is
 * set at once and the window never opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_DialogueWindowManager : MonoBehaviour
{
	public RHGameManager gameMgr;
	public GameObject dialogueWindow;
	public UILabel speakerLabel;
	public UILabel dialogueLabel;
	public RHDialogueColorChanger colorChanger;

	List<DialogueInfo> dialogueList;
	int lineIndex;

	//=================================== ActiveDialogueWindow
	public void ActiveDialogueWindow(int channel, int episode, int stage, int drawOrder)
	{
		// Each part takes one decimal digit: channel 1, episode 2, stage 3, draw order 4 give
		// 1234, so each value must stay below 10 to keep IDs distinct.
		int scriptID = channel * 1000 + episode * 100 + stage * 10 + drawOrder;

		if (!RHSMainManager.Instance.dataManager.stringHandler.dialogueMessageDict.TryGetValue(scriptID, out dialogueList))
		{
			gameMgr.dialogueFinished = true;
			return;
		}

		lineIndex = 0;
		dialogueWindow.SetActive(true);
		ShowLine();
	}
	//=========================================================
	//=================================== Update
	void Update()
	{
		// Only the first touch's Began phase counts, so one tap advances exactly one line, and
		// taps are ignored while the window is closed.
		if (dialogueWindow.activeSelf && Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
			NextLine();
	}
	//=========================================================
	//=================================== NextLine
	void NextLine()
	{
		lineIndex++;
		if (lineIndex < dialogueList.Count)
		{
			ShowLine();
			return;
		}

		dialogueWindow.SetActive(false);
		gameMgr.dialogueFinished = true;
	}
	//=========================================================
	//=================================== ShowLine
	void ShowLine()
	{
		DialogueInfo info = dialogueList[lineIndex];
		speakerLabel.text = info.speakerName;
		dialogueLabel.text = info.dialogue;
		colorChanger.SetColor(info.characterIndex);
	}
	//=========================================================
}
