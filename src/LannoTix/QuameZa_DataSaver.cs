/*
 * Keeps one object alive across scene loads and saves the player data through the main manager's
 * data manager whenever the app loses focus, is paused or quits. The focus and pause handlers
 * reuse the quit handler, so a focus loss followed by a pause saves twice.
 */
using UnityEngine;

public class QuameZa_DataSaver : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    //////////////////////////////////////////////////////////////////////////////////////////
    
    void OnApplicationFocus(bool focus)
    {
        if(!focus)
            OnApplicationQuit();
    }

    //////////////////////////////////////////////////////////////////////////////////////////
    
    void OnApplicationPause(bool pause)
    {
        if(pause)
            OnApplicationQuit();
    }

    //////////////////////////////////////////////////////////////////////////////////////////
    
    void OnApplicationQuit()
    {
        RHSMainManager.Instance.dataManager.SaveData();
        Debug.Log("DataSaved");
    }
}
