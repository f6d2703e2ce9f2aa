/*
 * Opens a Facebook page by its app URL scheme, and also opens its web address when that first call
 * returned within one second.
 */
using UnityEngine;

public class RHUI_FacebookConnect : MonoBehaviour 
{
	public void OpenFacebook()
	{
		float startTime = Time.timeSinceLevelLoad;
		Application.OpenURL("fb://page/100000000000000");
		
		
		float loadTime = Time.timeSinceLevelLoad - startTime;
		
		if (loadTime <= 1f)
		{
			// try to open in the browser
			Application.OpenURL("https://www.facebook.com/100000000000000");
		}
	}
}
