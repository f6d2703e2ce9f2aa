/*
 * Turns every object in targetObj on or off together. Called with no argument,
 * ChangeObjActiveState turns them all off.
 */
using UnityEngine;

public class RHAU_InActiveObject : MonoBehaviour {
	public GameObject[] targetObj;
	
	public void ActiveObj(){
		ChangeObjActiveState( true);
	}
	
	public void InActiveObj(){
		ChangeObjActiveState( false);
	}
	
	public void ChangeObjActiveState(bool active = false){
		foreach(GameObject g in targetObj){
			g.SetActive(active);
			
		}
	}
}
