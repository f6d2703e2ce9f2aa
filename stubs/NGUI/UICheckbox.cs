// Replacement for NGUI 2.x (asset-store plugin): UICheckbox, the lobby debug panel's auto-play checkbox.
// A click toggles isChecked and sends functionName(isChecked) to eventReceiver, as NGUI 2.x does.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";

	void OnClick()
	{
		isChecked = !isChecked;
		if (eventReceiver != null) eventReceiver.SendMessage(functionName, isChecked, SendMessageOptions.DontRequireReceiver);
	}
}
