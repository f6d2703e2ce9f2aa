/*
 * Holds the result screen's score, combo, judgement-count, coin and experience labels plus a stage
 * result, with no logic of its own.
 */
using UnityEngine;

public class RHResultUI : MonoBehaviour {

	// Use this for initialization
	
	public UILabel scoreLabel;
	public UILabel maxComboLabel;
	// phrase type
	public UILabel perfectLabel;
	public UILabel greatLabel;
	public UILabel goodLabel;
	public UILabel badLabel;
	public UILabel mixxLabel;
	
	public UILabel coinLabel;
	public UILabel xpLabel;
	
	public STAGE_RESULT result;
	void Start () {
		
	}
}
