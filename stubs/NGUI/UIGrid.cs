// Replacement for NGUI 2.x (asset-store plugin): UIGrid.
// Only the members Radiohammer's scripts use (sorted, cellHeight). As in NGUI 2.x the grid lays
// out its children when it starts (the jukebox list enables it after adding cells): here one
// column, child i at y = -i * cellHeight, sorted by name when "sorted" is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;
	public bool sorted = false;

	protected void Start()
	{
		Reposition();
	}

	public void Reposition()
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform t in transform) children.Add(t);
		if (sorted) children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		for (int i = 0; i < children.Count; i++)
		{
			Transform t = children[i];
			t.localPosition = new Vector3(0f, -i * cellHeight, t.localPosition.z);
		}
	}
}
