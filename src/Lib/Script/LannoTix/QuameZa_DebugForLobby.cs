/*
 * Debug tools for the lobby that wipe or unlock the player's progress, or toggle autoplay, in
 * response to messages. Reset and unlock both build a fresh player-data object and save it. They
 * then reload the data manager and the lobby scene, so the running game picks up the stored state.
 * The whole object can switch itself off outside debug builds.
 */
using System.Collections.Generic;
using UnityEngine;
using QuameZa.Data;

public class QuameZa_Debug : MonoBehaviour
{
    public bool debugBuildOnly;

    //////////////////////////////////////////////////////////////////////////////////////////

    void Awake()
    {
        // With debugBuildOnly set, non-debug builds deactivate the whole GameObject, so none of
        // its handlers can run there.
        if(debugBuildOnly && !Debug.isDebugBuild )
        {
            this.gameObject.SetActive(false);
        }
    }

    //////////////////////////////////////////////////////////////////////////////////////////
    
    public void OnUnlockAllContentsMessage()
    {
        UnlockAll();
    }
    
    //////////////////////////////////////////////////////////////////////////////////////////
    
    public void OnResetContentsMessage()
    {
        ResetAll();
    }
    
    //////////////////////////////////////////////////////////////////////////////////////////
    
    public void OnAutoPlayCheckboxMessage(bool isChecked = false)
    {
        // isChecked defaults to false, so a message with no argument turns autoplay off.
        RHSMainManager.Instance.debug_AutoPlay = isChecked;
    }

    //////////////////////////////////////////////////////////////////////////////////////////
    
    void ResetAll()
    {
        RHPlayerData pd = new RHPlayerData(true);
        
        // Resets the UI data's state as well as the saved player data.
        RHUI_UIData.Instance.InitState();

        pd.Save();
        
        ReInitLobby();
    }

    //////////////////////////////////////////////////////////////////////////////////////////
    
    void UnlockAll()
    {
        RHPlayerData pd = new RHPlayerData(true);
        List<StageID> tempStageIDList = new List<StageID>();
        List<EpisodeID> tempEpisodeIDList = new List<EpisodeID>();
        List<AchievementID> tempAchivementIDList = new List<AchievementID>();

        pd.playerInformation.enableCharacterList = new List<CHARACTER> ()
        { 
            CHARACTER.JULY_ANN,
            CHARACTER.MC_WAYNE,
            CHARACTER.SIMPLEY_LITA
        };

        pd.playerInformation.enableGameModeList = new List<UI_SCENE_STATE> ()
        {
            UI_SCENE_STATE.Episode,
            UI_SCENE_STATE.TrackPlay,
            UI_SCENE_STATE.RandomPlay,
            UI_SCENE_STATE.JukeBox,
        };

        pd.playerInformation.enableRandomLevel = new List<LEVEL_OF_DIFFICULTY> ()
        {
            LEVEL_OF_DIFFICULTY.Easy,
            LEVEL_OF_DIFFICULTY.Normal,
            LEVEL_OF_DIFFICULTY.Hard,
            LEVEL_OF_DIFFICULTY.Shuffle,
        };

        // Channels 1–3, episodes 1–3 and stages 1–5 give 9 episode IDs and 45 stage IDs, plus
        // three achievement IDs per stage, 135 in all.
        for (int i = 1; i <= 3; ++i)
        {
            for (int j = 1; j <= 3; j++)
            {
                tempEpisodeIDList.Add(RHData.GetID(i, j));

                for (int k = 1; k <= 5; k++)
                {
                    tempStageIDList.Add(RHData.GetID(i, j, k));

                    for (int l = 0; l < 3; l++)
                    {
                        tempAchivementIDList.Add(RHData.GetID(i, j, k, l));
                    }
                }
            }
        }

        pd.playerInformation.enableStageList = tempStageIDList;
        pd.playerInformation.clearedStageList = tempStageIDList;
        pd.playerInformation.enableHiddenTrack = tempEpisodeIDList;
        pd.playerInformation.enableTrackEpisode = tempEpisodeIDList;
        pd.playerInformation.shouldNotice_Notice.Remove(NOTICE_MESSAGE.stageSelectTutorial);
        pd.playerInformation.shouldNotice_Notice.Remove(NOTICE_MESSAGE.inGameTutorial);

        // Saving must come before ReInitLobby, which reloads the data manager from storage; in the
        // reverse order the lobby would load the old progress.
        pd.Save();

        ReInitLobby();
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    void ReInitLobby()
    {
        // Reloads the data first so the freshly loaded lobby scene reads the newly saved state.
        RHSMainManager.Instance.dataManager.ReloadData();
        Application.LoadLevel("Lobby_Renewal");
    }
}
