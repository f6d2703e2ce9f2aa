/*
 * Opens a notice window with a grey backdrop when Escape (the Android back key) is pressed. It
 * closes by reversing the tween, then disabling the window after 0.5 s and the backdrop after 0.2
 * s. OnQuitApp exits the application.
 */
using UnityEngine;
using System.Collections;

public class RHUI_SystemNotice : MonoBehaviour {

	// Use this for initialization
	
	public GameObject noticeWindow;
	public UITweener tweener;
	public GameObject greyBack;
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnPause();
		}
	}
	
	public void OnPause()
	{
		noticeWindow.SetActive(true);
		tweener.Play(true);
		greyBack.SetActive(true);
	}
	
	void OnClose()
	{
		tweener.Play(false);
		StartCoroutine(DisableAfter(noticeWindow, false, 0.5f));
		StartCoroutine(DisableAfter(greyBack, false, 0.2f));
	}
	
	void OnQuitApp()
	{
		Application.Quit();
	}
	
	IEnumerator DisableAfter(GameObject obj, bool visible, float delay) {
        yield return new WaitForSeconds(delay);
        obj.SetActive(visible);
    }
}
