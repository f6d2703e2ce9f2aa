using UnityEngine;

public class RHUI_WordBallonMessage : MonoBehaviour 
{
	public NOTICE_MESSAGE lockMessage;
	public GameObject ballonObject;
	public UILabel ballonLabel;

	//=================================== OnClick
	private void OnClick()
	{
		if (!enabled)
			return;

		ballonLabel.text = RHSMainManager.Instance.dataManager.GetNoticeMessage(lockMessage);
		ballonObject.SetActive(true);
	}
	//=========================================================
}
