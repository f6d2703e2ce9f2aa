/*
 * Message targets that replace the current scene, either with a named level or with the Loading
 * scene.
 */
using UnityEngine;

public class RHAU_LoadLevel : MonoBehaviour {
	
	public void OnLoadLevelMessage(string level){
		Application.LoadLevel (level);
	}
	
	public void OnLoadLoadingScene(){
		Application.LoadLevel ("Loading");
	}
	
}
