// Replacement for NGUI 2.x (asset-store plugin): UIPanel, UIDraggablePanel, UIDragPanelContents.
// Only what Radiohammer's scripts use: the clip rectangle, which panel a cell drags, and the drag.
// Nothing is clipped. As in NGUI 2.x a drag on a cell moves its panel's content by the drag and shifts the
// clip rectangle the opposite way, so the clipped area follows; no momentum, spring or bounds here.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>Clip centre (x, y) and size (z, w), as NGUI 2.x.</summary>
	public Vector4 clipRange;
}

/// <summary>The scrolled panel.</summary>
public class UIDraggablePanel : MonoBehaviour
{
	/// <summary>As NGUI 2.x: moves the content by relative and the clip range by the opposite.</summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel panel = GetComponent<UIPanel>();
		panel.clipRange = new Vector4(panel.clipRange.x - relative.x, panel.clipRange.y - relative.y, panel.clipRange.z, panel.clipRange.w);
	}
}

/// <summary>Put on a cell so dragging it scrolls draggablePanel.</summary>
public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	// NGUI's drag message: the touch's move in screen pixels (world units here).
	void OnDrag(Vector2 delta)
	{
		if (draggablePanel != null) draggablePanel.MoveRelative(new Vector3(delta.x, delta.y, 0f));
	}
}
