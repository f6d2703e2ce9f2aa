/*
 * Animates a fever bar toward logicMgr.fever, moving the shown value by sliderAniSpeed units per
 * second and tinting the inner sprite while it moves. preFever holds the displayed value and steps
 * toward the target each frame until they match, after which the colour read in Start is restored.
 */
using UnityEngine;

public class RHFeverSlider : MonoBehaviour
{
	public RHGameLogic logicMgr;
	
	public UISlider sliderUI;
	public UISprite outterSlider;
	public UISprite innerSlider;
	public UISprite backSlider;
	
	public Color FeverDecreaseColor;
	public Color FeverIncreaseColor;
	
	public float sliderAniSpeed = 150f;
	
	float preFever;
	
	Color colorOrigin;
	
	// Use this for initialization
	void Start () {
		colorOrigin = innerSlider.color;
	}
	
	// Update is called once per frame
	void Update () {
		if (preFever != logicMgr.fever) {
			UpdateSlider();
		} else {
			innerSlider.color = colorOrigin;
		}
		

	}
	
	void UpdateSlider()
	{
		if (preFever < logicMgr.fever) {
			preFever += sliderAniSpeed * Time.deltaTime;
			innerSlider.color = FeverIncreaseColor;
			// Clamping stops overshoot: at 150 per second and 0.02 s per frame, a step of 3 from
			// 98 toward 100 would reach 101, so it is set to 100.
			if (preFever >= logicMgr.fever) {
				preFever = logicMgr.fever;
			}
		} else {
			preFever -= sliderAniSpeed * Time.deltaTime;
			innerSlider.color = FeverDecreaseColor;
			if (preFever <= logicMgr.fever) {
				preFever = logicMgr.fever;
			}
		}
		sliderUI.sliderValue = FeverToSliderValue(preFever);
	}
	
	float FeverToSliderValue(float fever)
	{
		// The slider value is the fraction of the maximum, e.g. 50 of 200 gives 0.5.
		float result = fever/logicMgr.GetMaxFever();
		return result;
	}
}
