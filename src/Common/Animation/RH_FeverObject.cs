/*
 * Swaps scene objects for fever mode: OnFever shows the fever object and hides the white-out and
 * the background camera, and OnFeverEnd shows those two again.
 */
using UnityEngine;

public class RH_FeverObject : MonoBehaviour {
	public GameObject feverObject;
	public GameObject whiteOutObject;
	GameObject backgroundCamera;
	
	public void Start(){
		// Caching the camera here lets OnFeverEnd turn it back on, because tag lookups do not find
		// inactive objects.
		backgroundCamera = GameObject.FindGameObjectWithTag("BackgroundCamera");
	}
	
	public void OnFever(){
		feverObject.SetActive(true);
		whiteOutObject.SetActive(false);
		
		backgroundCamera.SetActive(false);
	}
	
	public void OnFeverEnd(){
		whiteOutObject.SetActive(true);

		backgroundCamera.SetActive(true);
	}
	
}
