/*
 * Toggles obj's renderer on a timer: two stored delegates are called from a list two seconds
 * apart, the first hiding the renderer and the second showing it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RHLamdaTest : MonoBehaviour {
	public delegate void LamdaTest(GameObject gameObj);
	public GameObject obj;
	
	LamdaTest test1 = (gameObj) => { gameObj.renderer.enabled = false; };
	LamdaTest test2 = (gameObj) => { gameObj.renderer.enabled = true; };
	
	IEnumerator Start () {
		
		List<LamdaTest> lamdaList = new List<LamdaTest>();
		lamdaList.Add(test1);
		lamdaList.Add(test2);
		
		yield return new WaitForSeconds(2.0f);
		lamdaList[0](obj);
		yield return new WaitForSeconds(2.0f);
		lamdaList[1](obj);
	}
	
	void Update () {
	
	}
}
