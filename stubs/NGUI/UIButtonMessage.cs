// Replacement for NGUI 2.x (asset-store plugin): UIButtonMessage.
// Only what Radiohammer uses: on NGUI's OnClick message it sends functionName to target
// (its own gameObject when target is null), passing the clicked gameObject, as NGUI 2.x does.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	// Unity delivers messages to disabled behaviours too; NGUI 2.x checks enabled itself.
	protected void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;
		target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
