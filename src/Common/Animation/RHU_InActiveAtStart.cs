/*
 * Sets the object's active state to stateAtStart in either Awake or Start, as chosen by
 * startPoint.
 */
using UnityEngine;

public class RHU_InActiveAtStart : MonoBehaviour {
	public enum ACTIVE_START_SELECTION{Awake, Start};
	public ACTIVE_START_SELECTION startPoint = ACTIVE_START_SELECTION.Awake;
	public bool stateAtStart;
	
	void Awake () {
		if(startPoint == ACTIVE_START_SELECTION.Awake){
			gameObject.SetActive(stateAtStart);
		}
	}
	
	void Start () {
		if(startPoint == ACTIVE_START_SELECTION.Start){
			gameObject.SetActive(stateAtStart);
		}
	}
}
