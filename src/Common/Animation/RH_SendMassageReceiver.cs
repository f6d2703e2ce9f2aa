/*
 * Empty handlers, so messages sent with these names find a receiver on this object; none of them
 * changes anything.
 */
using UnityEngine;

public class RH_SendMassageReceiver : MonoBehaviour {
	
	public void OnFever(){
		
	}
	
	public void OnFeverEnd(){}
	
	public void OnIntro(){}
	public void OnDialogue(){}
	public void OnDialogueEnd(){}
	public void OnCharacterIntro(){}
	public void OnCharacterIntroSFX(){}
	public void OnSceneChange(){}
	public void OnSceneChangeEnd(int sceneNum){}
	
}
