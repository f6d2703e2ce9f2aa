/*
 * Handles the title screen's two touch buttons once touchBlockTime has passed. ProcClick raycasts
 * the first touch into the scene and records the collider name on press and on release. While a
 * button is held, its touch animation plays. When a release is recorded, a press and release on
 * the same button starts the matching outro. Either way, both button highlights are then stopped
 * and hidden and both recorded names are cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TitleGUI : MonoBehaviour {
	
	public float touchBlockTime;
	string touchedObject = string.Empty;
	string endedObject = string.Empty;
	
	
	string preKeyStatus = string.Empty;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.timeSinceLevelLoad > touchBlockTime)
		{
			
			ProcClick();
			
			GameObject touchButton;
			
			// touchedObject stays set until a release is handled, so the press animation is
			// requested every frame while the button is held.
			switch(touchedObject)
			{
			case "leftButton":
				
				touchButton = GameObject.Find("button_touch1");
				if(touchButton)
				{
					touchButton.animation.Play("Button_touch_A");
				}
				break;
			case "rightButton":
				
				touchButton = GameObject.Find("button_touch2");
				if(touchButton)
				{
					touchButton.animation.Play("Button_touch_B");
				}
				break;
			}
			
			
			
			if(endedObject != string.Empty)
			{
				
				// Releasing on a different object, or off any collider, clears the press without
				// an outro.
				if(endedObject == touchedObject)
				{
					switch(endedObject)
					{
					case "leftButton":
						
						// The values 2 and 4 only select the outro clip; PlayOutro loads no level
						// itself.
						PlayOutro(2);
						
						break;
					case "rightButton":
						PlayOutro(4);
						break;
					}
					
				}
				
				string[] btns = new string[]{"button_touch1", "button_touch2"};
				foreach(string btnName in btns) {
					touchButton = GameObject.Find(btnName);
					
					Debug.Log(touchButton);
					
					// GameObject.Find returns only active objects, so both buttons must be active
					// here.
					foreach(Animation ani in touchButton.GetComponentsInChildren<Animation>()) {
						ani.Stop();
					}
					foreach(Renderer ren in touchButton.GetComponentsInChildren<Renderer>()) {
						ren.enabled = false;
					}
				}
				
				touchedObject = string.Empty;
				endedObject = string.Empty;
			}
		}
	}
	
	
	IEnumerator ButtonTouched(int level)
	{
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(level);
	}
	
	
	
	void ProcClick()
	{
		if(Input.touchCount == 0)
			return;
		
		if(Input.touches[0].phase == TouchPhase.Began)
		{
			// preKeyStatus alternates between pressed and up, so each touch phase is recorded once
			// even if it is reported on several frames.
			if(preKeyStatus != "pressed")
			{
				touchedObject = ClickPosProc(Input.touches[0].position);
				preKeyStatus = "pressed";
			}
		}
		
		if(Input.touches[0].phase == TouchPhase.Ended)
		{
			if(preKeyStatus != "up")
			{
				endedObject = ClickPosProc(Input.touches[0].position);
				preKeyStatus = "up";
				
			}
		}
	}
	
	/// <summary>
	/// Hides the title sequence and the button highlights, enables every renderer under outro, then
	/// plays the outro clip chosen by level; any other value leaves the renderers on with no clip
	/// played.
	/// </summary>
	void PlayOutro(int level)
	{
		GameObject found = GameObject.Find("title_sq");
		found.SetActive(false);
		
		string[] btns = new string[]{"button_touch1", "button_touch2"};
		foreach(string btnName in btns)
		{
			GameObject touchButton = GameObject.Find(btnName);
			
			Debug.Log(touchButton);
			
			foreach(Animation ani in touchButton.GetComponentsInChildren<Animation>()) {
				ani.Stop();
			}
			foreach(Renderer ren in touchButton.GetComponentsInChildren<Renderer>()) {
				ren.enabled = false;
			}
		}
		
		
		found = GameObject.Find("outro");
		
		foreach (Renderer ren in found.GetComponentsInChildren<Renderer>())
		{
			ren.enabled = true;
		}
		
		switch(level)
		{
		case 2:
			found.animation.Play("title_outro");
			break;
		case 4:
			found.animation.Play("title_outro2");
			break;
		}
		
		
		
		
		
	}
	
	/// <summary>
	/// Returns the name of the first collider hit by a ray from the main camera through the screen
	/// point, or an empty string on a miss.
	/// </summary>
	string ClickPosProc(Vector3 tPos)
	{
		
		Ray ray = Camera.main.ScreenPointToRay(tPos);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit))
		{
			return hit.collider.gameObject.name;
		}
		
		return string.Empty;
	}
}
