/*
 * Plays the scale tween forward on close and in reverse on open, and OnClosed deactivates obj.
 */
using UnityEngine;

public class RHCloseWindow : MonoBehaviour {
	
	public GameObject obj;
	public TweenScale scale;
	

	public void OnClose()
	{
		scale.Play(true);
	}
	
	public void OnClosed()
	{
		obj.SetActive(false);
	}
	
	public void OnOpen()
	{
		scale.Play(false);
	}
	
	
}
