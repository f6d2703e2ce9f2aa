using UnityEngine;

public class RHUI_Speaker : MonoBehaviour
{
	public Animator targetAnimator;
	public RHGameLogic logicMgr;
	// Update is called once per frame
	void Update ()
	{
		if(targetAnimator != null)
		{
			// Sends HP every frame. The Animator controller needs a float named "life".
			targetAnimator.SetFloat("life", logicMgr.HP);
		}
	}
}
