using UnityEngine;

/// <summary>
/// Holds levelLabel only. Start writes nothing to it.
/// </summary>
public class RHDrawLevel : MonoBehaviour {

	// Use this for initialization
	public UILabel levelLabel;
	
	void Start () {
		
	}
}
