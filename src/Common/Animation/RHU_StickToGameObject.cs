/*
 * Reparents this object under the object with the given tag during Awake. An empty tag leaves the
 * object where it is.
 */
using UnityEngine;

public class RHU_StickToGameObject : MonoBehaviour {
	public string targetObjectTag = string.Empty;

	

	void Awake () {
		if(targetObjectTag != string.Empty){
			transform.parent = GameObject.FindGameObjectWithTag(targetObjectTag).transform;
		}
		
	}
}
