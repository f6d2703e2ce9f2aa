/*
 * Counts targetScore up in the UILabel like a slot reel. Every durtaionNumberChange seconds a
 * rolling digit steps 0-9. Once changeNumberTime has built up and the rolling digit equals the
 * next target digit from the right, that digit is locked in front of the settled text. Init must
 * run first to fill the digit arrays. Example: 1234 with durationTotalScore 2 gives
 * changeNumberTime 0.5.
 */
using System.Text;
using UnityEngine;

public class RHUI_NumberAnimation : MonoBehaviour 
{
	public int targetScore;
	public float durtaionNumberChange;
	public float durationTotalScore;

	int currentScore = 0;
	int rotatingNumber = 0;
	float curTime = 0;
	float scoreTime = 0;
	float changeNumberTime = 0;
	
	string stringCurrentScore = string.Empty;
	char[] scoreArray;
	int[] scoreIntArray;
	int curScoreArrIndex = 0;
	int commaCount = 0;

	UILabel scoreLabel;
	[HideInInspector]
	public bool isComplete = false;
	bool isCommaAdded = false;

	void Start()
	{
		scoreLabel = this.gameObject.GetComponent<UILabel>();
		if (scoreLabel == null)
		{
			return;
		}
	}

	public void Init()
	{
		scoreArray = targetScore.ToString().ToCharArray();
		curScoreArrIndex = scoreArray.Length - 1;
		changeNumberTime = durationTotalScore / scoreArray.Length;
		scoreIntArray = new int[scoreArray.Length];
		for(int count = 0; count < scoreIntArray.Length; count++)
		{ 
			scoreIntArray[count] = int.Parse(scoreArray[count].ToString());
		}		

	}
	void Update()
    {

		if (scoreLabel == null)
		{ 
			return;
		}


		if (isComplete)
		{
			return;
		}

		curTime += Time.deltaTime;
		if (curTime >= durtaionNumberChange)
		{
			scoreTime += curTime;


			rotatingNumber++;

			if (rotatingNumber >= 10)
			{
				rotatingNumber = 0;
			}

			StringBuilder totalString = new StringBuilder(10);

			bool isChanged = false;

			// After every third locked digit a comma is put in front, so 234 becomes ,234 and then
			// 1,234.
			if (commaCount != 0 && commaCount % 3 == 0 && isCommaAdded == false)
			{
				stringCurrentScore = ',' + stringCurrentScore;
				isCommaAdded = true;
			}

			if (scoreTime >= changeNumberTime && scoreIntArray[curScoreArrIndex] == rotatingNumber)
			{
				curScoreArrIndex--;
				commaCount++;
				scoreTime = 0;
				isChanged = true;
				isCommaAdded = false;
				totalString.Append(rotatingNumber);
				totalString.Append(stringCurrentScore);
				stringCurrentScore = totalString.ToString();
				
			}
			// Unless a digit just locked, the display shows the rolling digit in front of the
			// settled text. A score of 0 always shows 0.
			if (isChanged == false && targetScore != 0)
			{
				totalString.Append(rotatingNumber);
				totalString.Append(stringCurrentScore);
			}
			else if(targetScore == 0)
			{ 
				totalString = new StringBuilder();
				totalString.Append("0");
			}


			scoreLabel.text = totalString.ToString();

			curTime = 0;
			// The animation completes once the settled text without commas equals the target, for
			// example 1,234 against 1234.
			if (targetScore.ToString().Length <= totalString.Length)
			{
				string pureString = stringCurrentScore.Replace(",", string.Empty);

			if (targetScore.ToString().CompareTo(pureString) == 0)
			{
				isComplete = true;
			}
			}
		}
	}
}
