/*
 * Holds a slider reference; the slider change callback has an empty body.
 */
using UnityEngine;

public class RHUI_JukeboxSlider : MonoBehaviour 
{
	public UISlider uiSlider;
	
	void OnSliderChange()
	{
	}
}
