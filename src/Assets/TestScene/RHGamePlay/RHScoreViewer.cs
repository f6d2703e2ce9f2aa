/*
 * Counts the score label up toward LogicMgr.score instead of jumping to it. currentDrawScore is
 * the shown value and rises by drawUpdateLate × 2 per second. The gap is first cut to at most
 * drawUpdateLate, so a large gain finishes within about half a second.
 */
using UnityEngine;

public class RHScoreViewer : MonoBehaviour
{
	
	private float currentDrawScore;
	private int currentScore;
	public RHGameLogic LogicMgr;
	public UILabel scoreLabe;
	
	public int drawUpdateLate;
	public float additionalRate;
	public float maxCountTime = 1f;
	
	// Use this for initialization
	void Start () {
		if(!LogicMgr)
		{
			LogicMgr = GameObject.Find("GameManager").GetComponent<RHGameLogic>();
		}
		
		// A zero rate would freeze the count, so 100 is used instead.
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
			if(currentScore - currentDrawScore > drawUpdateLate)
			{
				currentDrawScore = currentScore - drawUpdateLate;
			}
			currentDrawScore += drawUpdateLate*(Time.deltaTime*2);
			// A lower score also lands here and snaps the shown value straight down to it.
			if(currentDrawScore >= currentScore)
			{
				currentDrawScore = currentScore;
			}
			
			scoreLabe.text = ((int)currentDrawScore).ToString();
		}
	}
}
