/*
 * Scales a popup from 0 to 1 when it is enabled and back to 0 on CloseTween, and deactivates it
 * only after the reverse tween finishes.
 */
using UnityEngine;

public class RHUI_TweenScale : MonoBehaviour {
	
	public TweenScale targetTweenScale;
	
	public GameObject nextActiveObject;
	
	void Start () {
		targetTweenScale.to = new Vector3(1f, 1f, 1f);
		targetTweenScale.from = new Vector3(0f, 0f, 0f);
	}
	
	public void OnEnable()
	{
		targetTweenScale.Play(true);
	}
	
	public void CloseTween()
	{
		// The handler is added just for this close and removed in Close, so later forward plays do
		// not deactivate the object.
		targetTweenScale.onFinished += Close;
		targetTweenScale.Play(false);
		
	}
	
	public void Close(UITweener tween)
	{
		targetTweenScale.onFinished -= Close;
		gameObject.SetActive(false);
	}
	public void GoNext()
	{
		nextActiveObject.SetActive(true);
		gameObject.SetActive(false);
	}
	
	public void OnResume()
	{
		nextActiveObject.SendMessage("OnFinish2");
		gameObject.SetActive(false);
	}
}
