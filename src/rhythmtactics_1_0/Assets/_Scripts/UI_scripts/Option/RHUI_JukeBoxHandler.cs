/*
 * Builds the jukebox scroll list grouped by episode and season, and plays, pauses, resumes and
 * stops tracks on the component's audio while animating a needle bar and a spinning LP. A cell
 * click reaches SetSelectCell by SendMessage and only stores standByPlayID. PlayJukeBox then
 * chooses between resume, restart and first play from jukeboxState and the two ids. Update moves
 * the progress slider during play and calls PlayEndJukeBox when a track ends on its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RHUI_JukeBoxHandler : MonoBehaviour 
{
	enum JUKEBOX_STATE
	{
		Play = 0,
		Pause,
		Stop
	}
	public UIDraggablePanel daggablePanel;

	public UIGrid listViewParent;
	public GameObject listViewEmptyCell;
	public GameObject listViewTitleCell;
	public GameObject listViewMusicCell;

	public UISlider uiSlider;
	public AudioSource audioSource;
	public RHUI_JukeboxButton playButton;
	public RHUI_JukeboxButton pauseButton;

	public Animation playBarAnim;
	public Animation lpRotationAnim;

	/// <summary>
	/// This is the id of the last track started. A stop keeps it, so a later play or
	/// ActiveLastPlayedMusicCell can return to it.
	/// </summary>
	[HideInInspector]
	public string playingMusciID = string.Empty;
	private RHUI_JukeboxCellInfo prevPlayingMusicObj;

	private JUKEBOX_STATE jukeboxState = JUKEBOX_STATE.Stop;

	/// <summary>
	/// pauseTime is the audio time captured by a pause and restored by a resume. playedMusicLenth
	/// is the clip length that scales the slider.
	/// </summary>
	private float pauseTime = 0;
	private float playedMusicLenth = 0;
	/// <summary>
	/// Counts every created cell, spacer and title cells included. The centring code treats it as
	/// the list height in rows.
	/// </summary>
	private int totalCellNum = 0;

	private List<GameObject> totalCellList = new List<GameObject>(100);
	private string standByPlayID;
	GameObject prevHighlightCell;
	GameObject highlightCell;
	GameObject playedCell;


	#region EVENT METHOD
	private void Start()
	{

		CreateMusicListView();
	}


	private void Update()
	{
		if (jukeboxState == JUKEBOX_STATE.Play)
		{
			if (audio.isPlaying)
			{
				// Example: 30 seconds into a 120-second clip puts the slider at 0.25.
				uiSlider.sliderValue = audio.time / playedMusicLenth;
			}
			else if (audio.isPlaying == false && audio.clip != null)
			{
				//	자연재생 끝남.
				PlayEndJukeBox();
			}
		}
	}//	private void Update()

	#endregion EVENT METHOD
	#region PUBLIC METHOD
	/// <summary>
	/// Reached by name through SendMessage from RHUI_JukeboxCellMessage. It records the choice and
	/// does not start playback.
	/// </summary>
	private void SetSelectCell(object cell)
	{
		highlightCell = (GameObject)cell;
		RHUI_JukeboxCellMessage cellMessage = highlightCell.GetComponent<RHUI_JukeboxCellMessage>();
		if (cellMessage != null)
		{
			standByPlayID = cellMessage.musicID;
		}

	}
	#endregion PUBLIC METHOD
	#region play Jukebox
	private void PlayJukeBox()
	{
		// When paused, the same id resumes and a different id restarts from zero. When stopped
		// with a previous track and no stand-by id, it only copies that id and nothing plays.
		// While playing, only the view is recentred.
		if (jukeboxState == JUKEBOX_STATE.Pause)
		{
			if (standByPlayID.CompareTo(playingMusciID) == 0)
			{
				ResumeJukeBox();
			}
			else 
			{
				PlayMusic();
			}
		}
		else if (jukeboxState == JUKEBOX_STATE.Stop)
		{
			if (playingMusciID != string.Empty && standByPlayID == string.Empty)
			{
				standByPlayID = playingMusciID;
			}
			else 
			{
				PlayMusic();
			}
		}
		// playingMusciID must match a cell, because the centring reads the found cell's transform.
		MoveToCenterScrollView(playingMusciID);
	}

	private void PlayMusic()
	{
		SetStartPlayState();

		//	start and run level.
		float wait = SetPlayBarIntroClips();
		// Audio is delayed by the intro length so the music starts as the needle lands. The LP
		// coroutine waits the same time and is started by name so StopCoroutine can cancel it.
		playBarAnim.Play();
		//아이들 에니메이션 나오기 전에 일단, 걍 적당한 타이밍에 플레이.
		audio.PlayDelayed(wait);

		//LP 돌리는 에니메이션은 늦춰준다.
		StartCoroutine("PlayLPRotateAnimation");
	}

	/// <summary>
	///	아이들 에니메이션 나오기 전에 콜릭션이 Play 됨 잠깐 기다려줌.
	/// </summary>
	/// <returns>The LP rotate animation.</returns>
	private IEnumerator PlayLPRotateAnimation()
	{
		float duration = 0;
		foreach (AnimationState state in playBarAnim)
		{
			if (state.clip.name == "niddle_intro")
			{
				duration = state.length;
			}
		}
		yield return new WaitForSeconds(duration);
		lpRotationAnim.enabled = true;
		lpRotationAnim.clip.wrapMode = WrapMode.Loop;
		foreach (AnimationState state in lpRotationAnim)
		{
			state.enabled = true;
		}
		lpRotationAnim.Play();
	}
	#endregion Play Jukebox

	#region pause Jukebox
	private void PauseJukeBox()
	{
		jukeboxState = JUKEBOX_STATE.Pause;
		audio.Pause();
		StopCoroutine("PlayLPRotateAnimation");
		lpRotationAnim.enabled = false;

		foreach (AnimationState state in lpRotationAnim)
		{
			state.enabled = false;
		}

		lpRotationAnim.Stop();
		SetPlayBarOutorClips();
		playBarAnim.Play();

		pauseTime = audio.time;
	}

	private void ResumeJukeBox()
	{
		jukeboxState = JUKEBOX_STATE.Play;
		// Unlike PlayMusic, the audio restarts at once and does not wait for the intro.
		audio.time = pauseTime;

		//	start and run level.
		SetPlayBarIntroClips();
		playBarAnim.Play();
		audio.Play();

		//LP 돌리는 에니메이션은 늦춰준다.
		StartCoroutine("PlayLPRotateAnimation");
	}


	#endregion pause Jukebox
	#region stop Jukebox
	public void StopJukeBox()
	{
		lpRotationAnim.enabled = false;
		lpRotationAnim.Stop();
		SetFinishPlayeState();

		StopCoroutine("PlayLPRotateAnimation");
		// A manual stop snaps the needle bar back to its first frame. PlayEndJukeBox, used when a
		// track ends on its own, plays the outro instead.
		StartCoroutine(SetPlayBarDefaultPosition());

		audio.Stop();
	}


	public void PlayEndJukeBox()
	{
		lpRotationAnim.enabled = false;
		lpRotationAnim.Stop();
		SetFinishPlayeState();
		
		//	Stop Coroutine playRotateLP
		StopCoroutine("PlayLPRotateAnimation");
		
		SetPlayBarOutorClips();
		playBarAnim.Play();
		
		audio.Stop();
	}
	private IEnumerator SetPlayBarDefaultPosition()
	{
		//	playBar 위치 원위치
		yield return null;
		playBarAnim.Play();
		foreach (AnimationState state in playBarAnim)
		{
			state.time = 0;
		}
		yield return null;
		playBarAnim.Stop();
	}
	#endregion stop Jukebox
	/// <summary>
	/// Enables the intro, disables the outro and makes the intro the default clip so the next Play
	/// runs it. It returns the intro length, or 0 if there is no intro. SetPlayBarOutorClips is its
	/// mirror.
	/// </summary>
	private float SetPlayBarIntroClips()
	{
		float wait = 0.0f;
		foreach (AnimationState state in playBarAnim)
		{
			if (state.clip.name == "niddle_intro")
			{
				state.enabled = true;
				wait = state.length;
				playBarAnim.clip = state.clip;
			}
			else if (state.clip.name == "niddle_outro")
			{
				state.enabled = false;
			}
		}
		return wait;
	}

	private void SetPlayBarOutorClips()
	{
		foreach (AnimationState state in playBarAnim)
		{
			if (state.clip.name == "niddle_intro")
			{
				state.enabled = false;
			}
			else if (state.clip.name == "niddle_outro")
			{
				state.enabled = true;
				playBarAnim.clip = state.clip;
			}
		}
	}

	private void SetStartPlayState()
	{
		// standByPlayID must name a known song with a loadable clip, and a cell must exist for it
		// when none is highlighted. The play mark moves from the previously played cell to this
		// one.
		SongInfo songInfo = RHSMainManager.Instance.GetSongInfo(standByPlayID);
		AudioClip clip = Resources.Load(songInfo.soundFileName) as AudioClip;
		if (playedCell != null)
		{
			playedCell.SendMessage("InactivePlayMark");
		}
		if (highlightCell == null)
		{
			highlightCell = FindCell(standByPlayID);
			highlightCell.SendMessage("ActiveHighlight");
		}
		highlightCell.SendMessage("ActivePlayMark");
		playedCell = highlightCell;

		audio.clip = clip;
		audio.time = 0;
		pauseTime = 0;
		playedMusicLenth = clip.length;
		playingMusciID = standByPlayID;
		RHUI_UIData.Instance.SaveJukebox(playingMusciID);
		jukeboxState = JUKEBOX_STATE.Play;
	}

	/// <summary>
	/// Resets the buttons, slider, play mark and state to Stop. playingMusciID is left alone so the
	/// stopped track can be picked up again.
	/// </summary>
	private void SetFinishPlayeState()
	{
		if (playedCell != null)
		{
			playedCell.SendMessage("InactivePlayMark");
		}
		
		
		pauseButton.InActiveButton();
		playButton.ActiveButton();
		
		uiSlider.sliderValue = 0.0f;
		audioSource.clip = null;
		playedCell = null;
		jukeboxState = JUKEBOX_STATE.Stop;
	}

	/// <summary>
	/// Every episode and season pair gets two spacer cells, the second with a title child, then one
	/// music cell per track. Names count up from item10, and totalCellNum removes that start.
	/// Example: four tracks per group give 9 × 6 = 54 cells, itemCount ends at 64, and totalCellNum
	/// is 54.
	/// </summary>
	private void CreateMusicListView()
	{
		int EPISODE_COUNT = 3;
		int SEASON_COUNT = 3;
		int ADDED_CELL_COUNT = 2;
		int FIRST_ADDED_CELL_CNT = 10;
		int itemCount = FIRST_ADDED_CELL_CNT;

		for (int episode = 0; episode < EPISODE_COUNT; episode++)
		{
			//	without episode 4
			for (int season = 0; season < SEASON_COUNT; season++)
			{
				List<TrackPlayListInfo> stageInfoList = RHSMainManager.Instance.GetJukeboxList(episode + 1, season + 1);


				for (int addCell = 0; addCell < ADDED_CELL_COUNT; addCell++)
				{
					//CreateCells
					GameObject parentCell = RHUI_ScrollViewCreator.CreateCellWithComponent(listViewParent.gameObject, listViewEmptyCell, "item" + itemCount, daggablePanel);
					RHUI_ScrollViewCreator.AddNameCheckerComponent(parentCell, episode);
					if (IsSecond(addCell))
					{
						GameObject childCell = RHUI_ScrollViewCreator.CreateCell(parentCell, listViewTitleCell);
						RHUI_CellTitleInfo titleCellMessage = childCell.GetComponent<RHUI_CellTitleInfo>();
						titleCellMessage.sceneState = UI_SCENE_STATE.JukeBox;
						titleCellMessage.SetCellTitleInfo(episode, season);
					}

					itemCount++;
				}
				for (int infoNum = 0; infoNum < stageInfoList.Count; infoNum++)
				{
					//	Create Cell
					GameObject cell = RHUI_ScrollViewCreator.CreateCellWithComponent(listViewParent.gameObject, listViewMusicCell, "item" + itemCount, daggablePanel);
					RHUI_JukeboxCellInfo cellMessage = cell.GetComponent<RHUI_JukeboxCellInfo>();
					TrackPlayListInfo info = stageInfoList[infoNum];
					cellMessage.SetCellInfo(info.title, info.songID);

					RHUI_ScrollViewCreator.AddNameCheckerComponent(cell, episode);


					totalCellList.Add(cell);
					itemCount++;
				}
			}

		}

		listViewParent.sorted = true;
		listViewParent.enabled = true;
		totalCellNum = itemCount - FIRST_ADDED_CELL_CNT;
	}

	/// <summary>
	/// Scrolls the list so the cell sits four rows below the top. Near the top the offset is 0,
	/// near the end it is clamped to totalCellNum − 8 rows, and otherwise it is the cell's y plus
	/// four rows. clipRange.y and the panel's y always move by opposite amounts. Example: rows of
	/// 100, 54 cells and a cell at y −1000 give a clip y of −600 and a panel y of 600.
	/// </summary>
	private void MoveToCenterScrollView(string musicID)
	{
		GameObject playingCell = FindCell(musicID);
		Transform transform = playingCell.transform;

		UIPanel panel = daggablePanel.gameObject.GetComponent<UIPanel>();
		Vector3 pos = transform.localPosition;

		float cellHeight = listViewParent.cellHeight;
		int centerPos = 4;
		if (pos.y > -1 * cellHeight * centerPos)
		{
			float dis = 0;
			panel.clipRange = new Vector4(panel.clipRange.x, dis, panel.clipRange.z, panel.clipRange.w);
			daggablePanel.transform.localPosition = new Vector3(daggablePanel.transform.localPosition.x, dis, daggablePanel.transform.localPosition.z);
		}
		else if (pos.y - cellHeight * centerPos < -1 * cellHeight * totalCellNum)
		{
			float distance = cellHeight * (totalCellNum - centerPos * 2);
			panel.clipRange = new Vector4(panel.clipRange.x, -1 * distance, panel.clipRange.z, panel.clipRange.w);
			daggablePanel.transform.localPosition = new Vector3(daggablePanel.transform.localPosition.x, distance, daggablePanel.transform.localPosition.z);
		}
		else
		{
			pos.y = pos.y + cellHeight * centerPos;
			panel.clipRange = new Vector4(panel.clipRange.x, pos.y, panel.clipRange.z, panel.clipRange.w);
			daggablePanel.transform.localPosition = new Vector3(daggablePanel.transform.localPosition.x, -pos.y, daggablePanel.transform.localPosition.z);

		}
	}

	/// <summary>
	/// Inactive cells are searched too. It returns the first cell with that id, or null.
	/// </summary>
	private GameObject FindCell(string musicID)
	{
		GameObject playingCellObj = null;
		RHUI_JukeboxCellMessage[] tempArray = listViewParent.GetComponentsInChildren<RHUI_JukeboxCellMessage>(true);
		foreach (RHUI_JukeboxCellMessage tempOnj in tempArray)
		{
			if (tempOnj.musicID == musicID)
			{
				playingCellObj = tempOnj.gameObject;
				break;
			}
		}

		return playingCellObj;
	}

	/// <summary>
	/// Reached by name through SendMessage from RHUI_JukeboxMessage. With nothing played yet, it
	/// only sets a fixed stand-by id. Otherwise it highlights and centres the last played cell if
	/// that cell exists.
	/// </summary>
	private void ActiveLastPlayedMusicCell()
	{
		string jukeboxID = playingMusciID;
		if (jukeboxID == string.Empty)
		{
			standByPlayID = "0101";
			return;
		}
		GameObject lastPlayedCell = FindCell(jukeboxID);
		if (lastPlayedCell != null)
		{
			standByPlayID = jukeboxID;
			highlightCell = lastPlayedCell;
			RHUI_JukeboxCellInfo actLastCell = highlightCell.GetComponent<RHUI_JukeboxCellInfo>();
			if (actLastCell != null)
			{
				actLastCell.ActiveHighlight();
				MoveToCenterScrollView(jukeboxID);
			}
		}
	}


	private bool IsFirst(int value)
	{
		return value == 0 ? true : false;
	}

	private bool IsSecond(int value)
	{
		return value == 1 ? true : false;
	}

	private bool IsSame(int target1, int target2)
	{
		return (target1.CompareTo(target2) == 0) ? true : false;
	}
}
