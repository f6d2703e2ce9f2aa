/*
 * Links a slider to the master volume: on enable it shows the static value, taken from the main
 * manager when the class is first used; each frame the slider writes that value and
 * AudioListener.volume.
 */
using UnityEngine;

public class RHUI_MasterVolume : MonoBehaviour 
{
	public static float volume = RHSMainManager.Instance.GetVolumeInfo().master;

	public UISlider slider;

	//=================================== OnEnable
	private void OnEnable()
	{
		slider.sliderValue = volume;
	}
	//=========================================================
	//=================================== Update
	private void Update()
	{
		volume = slider.sliderValue;
		AudioListener.volume = volume;
	}
	//=========================================================
}
