/*
 * Shows a combo counter once logicMgr.combo exceeds 1 and plays the out clip when the combo drops
 * back. isShowing keeps each clip from replaying every frame.
 */
using UnityEngine;

public class RHUI_ComboLebel : MonoBehaviour {
	public AnimationClip incommingAni;
	public AnimationClip outAni;
	
	public RHGameLogic logicMgr;
	int lastCombo;
	
	public UILabel comboLabel;
	
	
	bool isShowing = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (logicMgr)
		{
			int currentCombo = logicMgr.combo;
			if(currentCombo > 1)
			{
				if (!isShowing)
				{
					animation.Play(incommingAni.name);
					isShowing = true;
				}
			}
			else
			{
				if (isShowing)
				{
					animation.Play(outAni.name);
					isShowing = false;
				}
			}
			
			// The label text is set, and its own animation replayed, only when the combo changes
			// while above 1.
			if(currentCombo != lastCombo && currentCombo > 1)
			{
				comboLabel.animation.Play();
				lastCombo = currentCombo;
				comboLabel.text = currentCombo.ToString();
			}
			lastCombo = currentCombo;
			
			
		}
	}
}
