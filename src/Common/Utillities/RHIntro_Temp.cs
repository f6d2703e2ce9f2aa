/*
 * After 2.5 seconds, adds the Title_RE scene on top of the current one, waits for it to load plus
 * another 0.2 seconds, then destroys its own object.
 */
using UnityEngine;
using System.Collections;

public class RHIntro_Temp : MonoBehaviour {

	IEnumerator Start () {
		
		yield return new WaitForSeconds(2.5f);
		AsyncOperation async = Application.LoadLevelAdditiveAsync("Title_RE");
		
		yield return async;
		yield return new WaitForSeconds(0.2f);
		Destroy(this.gameObject);
	}
}
