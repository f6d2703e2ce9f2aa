/*
 * Loads sceneName asynchronously in place of the current scene, writing the raw progress value
 * into an attached GUIText each frame when one exists.
 */
using UnityEngine;
using System.Collections;

public class RHAsyncLoad : MonoBehaviour {
	
	public string sceneName;
	
	IEnumerator Start () {
		
        AsyncOperation async = Application.LoadLevelAsync(sceneName);
        while (!async.isDone) {
            if(guiText != null){
				guiText.text = async.progress.ToString();
			}
            yield return null;
        }
        yield return null;
    }
}
