// Replacement for NGUI 2.x (asset-store plugin): UICheckbox, the lobby debug panel's auto-play checkbox.
// At Start it sends its starting state, and a click toggles isChecked and sends the new one:
// functionName(isChecked) to eventReceiver, as NGUI 2.x does.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";

	void Start()
	{
		Send();
	}

	void OnClick()
	{
		isChecked = !isChecked;
		Send();
	}

	void Send()
	{
		if (eventReceiver != null) eventReceiver.SendMessage(functionName, isChecked, SendMessageOptions.DontRequireReceiver);
	}
}
