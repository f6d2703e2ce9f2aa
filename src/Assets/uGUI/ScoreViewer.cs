/*
 * Counts the score label up toward LogicMgr.score at drawUpdateLate points per second, finding the
 * logic manager and the label if they are not assigned. Unlike RHScoreViewer, the gap is not
 * capped, so large gains take longer to count.
 */
using UnityEngine;

public class ScoreViewer : MonoBehaviour {
	
	private float currentDrawScore;
	private int currentScore;
	public RHGameLogic LogicMgr;
	public UILabel scoreLabe;
	
	public int drawUpdateLate;
	
	
	// Use this for initialization
	void Start () {
		if(!LogicMgr)
		{
			LogicMgr = GameObject.Find("GameManager").GetComponent<RHGameLogic>();
		}
		
		if(!scoreLabe)
		{
			scoreLabe = gameObject.GetComponent<UILabel>();
		}
		
		if(drawUpdateLate == 0)
		{
			drawUpdateLate = 100;
		}
		
		scoreLabe.text = "0";
	}
	
	// Update is called once per frame
	void Update () {
		
		currentScore = LogicMgr.score;
		if(currentScore != currentDrawScore)
		{
			// Example: at rate 100, a gain of 500 takes five seconds; a drop snaps down at once
			// through the clamp below.
			currentDrawScore += drawUpdateLate*Time.deltaTime;
			if(currentDrawScore >= currentScore)
			{
				currentDrawScore = currentScore;
			}
			
			scoreLabe.text = ((int)currentDrawScore).ToString();
		}
	}
}
