// Replacement for NGUI 2.x (asset-store plugin): UIPanel, UIDraggablePanel, UIDragPanelContents.
// Only the members Radiohammer's scripts use: the clip rectangle, and which panel a cell drags.
// Nothing is clipped or dragged here; the scripts move the panel themselves.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>Clip centre (x, y) and size (z, w), as NGUI 2.x.</summary>
	public Vector4 clipRange;
}

/// <summary>The scrolled panel (the scripts use only its transform).</summary>
public class UIDraggablePanel : MonoBehaviour
{
}

/// <summary>Put on a cell so dragging it scrolls draggablePanel.</summary>
public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;
}
