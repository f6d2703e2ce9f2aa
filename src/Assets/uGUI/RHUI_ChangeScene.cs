/*
 * Steps the selected stage in RHSMainManager forward or back through STAGE_NAME.stages, wrapping
 * at both ends, and shows the chosen name.
 */
using UnityEngine;

public class RHUI_ChangeScene : MonoBehaviour {
	
	public UILabel stageLabel;
	
	string stageName = string.Empty;
	
	RHSMainManager mainMgr = RHSMainManager.Instance;
	
	// Use this for initialization
	void Start () {
		
		Redraw();
	}
	
	void IncreaseSelection()
	{
		
		
		// Example with 3 stages: from 2, 2+1 is not below 3, so the selection wraps to 0; from 0,
		// going back wraps to 2.
		if(mainMgr.selectedStage+1 < STAGE_NAME.stages.Length)
		{
			mainMgr.selectedStage++;
		}
		else
		{
			mainMgr.selectedStage = 0;
		}
		
		Redraw();
	}
	void DecreaseSelection()
	{
		if(mainMgr.selectedStage > 0)
		{
			mainMgr.selectedStage--;
		}
		else
		{
			mainMgr.selectedStage = STAGE_NAME.stages.Length-1;
		}
		
		Redraw();
	}
	
	void Redraw()
	{
		stageLabel.text = STAGE_NAME.stages[mainMgr.selectedStage];
	}

	
	public void OnNextButton()
	{
		IncreaseSelection();
	}
	
	public void OnPreButton()
	{
		DecreaseSelection();
	}
	
}
