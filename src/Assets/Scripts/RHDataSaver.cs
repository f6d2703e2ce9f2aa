/*
 * Keeps one tagged saver alive across scene loads, applies the master volume on start, and saves
 * data and volume levels on quit.
 */
using UnityEngine;

public class RHDataSaver : MonoBehaviour
{
    void Awake()
    {
        if (GameObject.FindGameObjectsWithTag("DataSaver").Length > 1)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
        AudioListener.volume = RHUI_MasterVolume.volume;
    }

    void OnApplicationQuit()
    {
        RHSMainManager.Instance.dataManager.SaveData();
        RHSMainManager.Instance.dataManager.SetVolumeInfo(RHUI_MasterVolume.volume, RHUI_SFXVolume.volume);
    }
}
