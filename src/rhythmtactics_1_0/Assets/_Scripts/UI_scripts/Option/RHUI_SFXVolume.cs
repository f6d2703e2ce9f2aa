/*
 * Links a slider to the static SFX volume, taken from the main manager on first use: the value is
 * shown on enable, read back each frame, and only stored, not applied here.
 */
using UnityEngine;

public class RHUI_SFXVolume : MonoBehaviour 
{
	public static float volume = RHSMainManager.Instance.GetVolumeInfo().sfx;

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
	}
	//=========================================================
}
