// Replacement for NGUI 2.x (asset-store plugin): UISlider.
// sliderValue, kept in 0..1 as NGUI does; a clicked slider is selected and the arrow keys move it by 0.125,
// as NGUI's UICamera sends OnKey to the selected widget.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	static UISlider selected;

	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}

	void OnClick() { selected = this; }

	void Update()
	{
		if (selected != this) return;
		if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.DownArrow)) sliderValue -= 0.125f;
		if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.UpArrow)) sliderValue += 0.125f;
	}
}
