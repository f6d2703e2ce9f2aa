/*
 * Each frame, casts a ray 0.5 units straight down from this object. When the ray hits a collider
 * that carries RHUI_ScrollViewTitleNameChecker, it shows only the background, character name and
 * theme name indexed by that checker's channel.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_ScrollViewTitleNameChange : MonoBehaviour 
{
	public List<GameObject> backgroundList;

	public List<GameObject> characterNameList;

	public List<GameObject> themeNameList;

	/// <summary>
	/// -1 matches no channel, so the first hit always updates the titles.
	/// </summary>
	private int prevIndex = -1;
	
	//=================================== Update
    void Update() 
	{
		Ray ray = new Ray(transform.position, Vector3.down);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, 0.5f))
		{
			RHUI_ScrollViewTitleNameChecker nameChecker = hit.transform.gameObject.GetComponent< RHUI_ScrollViewTitleNameChecker >();
			if(nameChecker == null) return;

			int index = (int)nameChecker.channel;
			
			// A cell that stays under the ray keeps its titles, without toggling them again each
			// frame.
			if (index == prevIndex)	return;
			
			prevIndex = index;

			foreach(var obj in backgroundList)
			{
				obj.SetActive(false);
			}
			
			foreach(var obj in characterNameList)
			{
				obj.SetActive(false);
			}
			
			foreach(var obj in themeNameList)
			{
				obj.SetActive(false);
			}

			backgroundList[index].SetActive(true);
			
			characterNameList[index].SetActive(true);
			
			themeNameList[index].SetActive(true);
		}
    }
	//=========================================================
}
