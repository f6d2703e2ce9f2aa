/*
 * Builds the track play list once at Start and passes character choices through to the character
 * select. For each channel and episode that has tracks, it adds an empty wrapper cell holding a
 * title cell, followed by one cell per track, then enables the grid so it sorts and lays them out.
 * The UI manager sets the saved character on its Start and calls OpenTrackPlay whenever this mode
 * opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_TrackPlayHandler : MonoBehaviour 
{
	public RHUI_CharacterSelect characterSelect;

	public UIDraggablePanel daggablePanel;
	public UIGrid listViewParent;
	public GameObject listViewEmptyCell;
	public GameObject listViewTitleCell;
	public GameObject listViewMusicCell;

	//=================================== Start
	private void Start()
	{
		CreateMusicListView();
	}
	//=========================================================
	//=================================== SetSelectedCharacter
	public void SetSelectedCharacter(USER_SELCTED_CHARCTER selectedCharacter)
	{
		// This only records the choice; nothing is shown until OpenTrackPlay.
		characterSelect.NowSelectedCharacter = selectedCharacter;
	}
	//=========================================================
	//=================================== InactiveAllCharacter
	public void InactiveAllCharacter()
	{
		characterSelect.InactiveSelectedAllCharacter();
	}
	//=========================================================
	//=================================== OpenTrackPlay
	public void OpenTrackPlay()
	{
		// Shows whichever character was last recorded as selected.
		characterSelect.ActiveSelectedCharacter(characterSelect.NowSelectedCharacter);
	}
	//=========================================================
	//=================================== CreateMusicListView
	private void CreateMusicListView()
	{
		int CHANNEL_COUNT = 3;
		int EPISODE_COUNT = 3;
		// Cell names count up from item10, so they stay two digits; the sorted grid orders
		// children by name, so item9 would land after item10 and break the order. Keeping two
		// digits holds up to item99.
		int itemCount = 10;

		for (int channel = 0; channel < CHANNEL_COUNT; channel++)
		{
			for (int episode = 0; episode < EPISODE_COUNT; episode++)
			{
				// GetTrackList takes 1-based channel and episode numbers, while the loops count
				// from 0.
				List<TrackPlayListInfo> trackList = RHSMainManager.Instance.GetTrackList(channel + 1, episode + 1);
				// An episode with no tracks gets no title cell either.
				if (trackList.Count == 0)
					continue;

				GameObject titleParent = RHUI_ScrollViewCreator.CreateCellWithComponent(listViewParent.gameObject, listViewEmptyCell, "item" + itemCount++, daggablePanel);
				// The name checker takes the 0-based channel; the list header uses it to show the
				// channel of the top cell.
				RHUI_ScrollViewCreator.AddNameCheckerComponent(titleParent, channel);
				GameObject titleCell = RHUI_ScrollViewCreator.CreateCell(titleParent, listViewTitleCell);
				RHUI_CellTitleInfo titleInfo = titleCell.GetComponent<RHUI_CellTitleInfo>();
				titleInfo.sceneState = UI_SCENE_STATE.TrackPlay;
				// Title cells take 0-based channel and episode values.
				titleInfo.SetCellTitleInfo(channel, episode);

				foreach (TrackPlayListInfo info in trackList)
				{
					GameObject cell = RHUI_ScrollViewCreator.CreateCellWithComponent(listViewParent.gameObject, listViewMusicCell, "item" + itemCount++, daggablePanel);
					// The track cell, unlike the title cell, takes the 1-based episode number.
					cell.GetComponent<RHUI_CellInfo>().SetCellInfo(info.title, info.achievement, info.songID, episode + 1);
					RHUI_ScrollViewCreator.AddNameCheckerComponent(cell, channel);
				}
			}
		}

		// The grid stays disabled until every cell exists, so it arranges them in a single pass.
		listViewParent.sorted = true;
		listViewParent.enabled = true;
	}
	//=========================================================
}
