// Replacement for NGUI 2.x (asset-store plugin): UISlider.
// Only the member Radiohammer's scripts call: sliderValue, kept in 0..1 as NGUI does.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}
