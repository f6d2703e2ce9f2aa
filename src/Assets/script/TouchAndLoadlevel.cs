/*
 * Once touchBlockTime has passed, the first touch plays FadeOut on FadeIn and the epilogue-end
 * clip on Sequnce, and preTouchStatus then blocks later touches from replaying them.
 */
using UnityEngine;

public class TouchAndLoadlevel : MonoBehaviour
{	
	public float	touchBlockTime;	
	
	string	preTouchStatus = string.Empty;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(Time.timeSinceLevelLoad > touchBlockTime)
		{
			if(Input.touchCount == 0 || preTouchStatus != string.Empty)
				return;
		
			GameObject.Find("FadeIn").animation.Play("FadeOut");
			GameObject.Find("Sequnce").animation.Play("stage01_epilogue_end");
		
			preTouchStatus = "Touched";
		
		}
		
	}

	
	
	
	
}
