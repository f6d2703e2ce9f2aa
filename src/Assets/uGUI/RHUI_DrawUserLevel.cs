/*
 * Shows the user level and progress toward the next level on the label, the slider and the
 * percentage text, each only if assigned.
 */
using UnityEngine;

public class RHUI_DrawUserLevel : MonoBehaviour {

	// Use this for initialization
	
	public UILabel levelLabel;
	public UISlider expSlider;
	public UILabel expLabel;
	
	void Start () {
	
		int level 	= RHSMainManager.Instance.iUSER_LEVEL;
		int totalExp= RHSMainManager.Instance.iUSER_TOT_EXP;
		
		int nextLevelExp= 0;
		
		int lastLevelExp= 0;
		
		int localExp = totalExp - lastLevelExp;
		int differExp= nextLevelExp - lastLevelExp;

		// With both bounds at 0, differExp is 0 and progress falls back to 0 instead of dividing
		// by zero.
		float localPers = differExp > 0 ? (float)localExp/(float)differExp : 0f;
		
		if(levelLabel)
		{
			levelLabel.text = level.ToString();
		}
		if(expSlider)
		{
			expSlider.sliderValue = localPers;
		}
		if(expLabel)
		{
			// The percentage is truncated, e.g. 0.678 gives 67%.
			expLabel.text = ((int)(localPers*100f)).ToString() + "%";
		}
	}
}
