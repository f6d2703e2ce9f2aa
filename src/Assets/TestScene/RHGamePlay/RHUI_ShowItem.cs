/*
 * Lays out an icon for each item used in the current stage, read from stageStatus.usedItem. Start
 * maps each item enum to its prefab and passes the item's position in the list. AddItemIcon clones
 * the prefab under this object, scales it to iconSize and offsets it widthSize units right per
 * slot. The created icons are kept in showingObjs, keyed by item.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_ShowItem : MonoBehaviour
{
	public GameObject recovery;
	public GameObject comboDefence;
	public GameObject comboStart;
	public GameObject feverCombo;
	public GameObject feverUp;
	public GameObject feverStart;
	
	public AnimationClip activeAni;
	public AnimationClip inActiveAni;
	
	public Dictionary<ITEM,GameObject> showingObjs = new Dictionary<ITEM, GameObject>();
	public Vector3 iconSize = new Vector3(1f,1f,1f);
	
	public float widthSize = 8;
	
	// Use this for initialization
	void Start ()
	{
		RHSMainManager mainMgr = RHSMainManager.Instance;
		int iter = 0;
		foreach(RHItemInfo element in mainMgr.stageStatus.usedItem)
		{
			switch (element.itemEnum)
			{
				case ITEM.RECOVERY:
					AddItemIcon(recovery, iter, ITEM.RECOVERY);
					break;
				case ITEM.COMBO_DEFENCE:
					AddItemIcon(comboDefence, iter, ITEM.COMBO_DEFENCE);
					break;
				case ITEM.COMBO_START:
					AddItemIcon(comboStart, iter, ITEM.COMBO_START);
					break;
				case ITEM.FEVER_COMBO:
					AddItemIcon(feverCombo, iter, ITEM.FEVER_COMBO);
					break;
				case ITEM.FEVER_UP:
					AddItemIcon(feverUp, iter, ITEM.FEVER_UP);
					break;
				case ITEM.FEVER_START:
					AddItemIcon(feverStart, iter, ITEM.FEVER_START);
					break;
			}
			// iter counts every entry, including items with no prefab or no matching case, so such
			// an item leaves an empty slot in the row.
			iter++;
		}
	}
	
	bool AddItemIcon(GameObject obj, int count, ITEM item)
	{
		// Without a prefab, only a log is written and no icon is created.
		if(!obj)
		{
			Debug.Log("There is no icon for item in game. message from RHUI_ShowItem");
			return false;
		}
		
		Vector3 offset = new Vector3(0.0f, 0.0f, 0.0f);
		// Example: the third item (count 2) with widthSize 8 sits at x = 16.
		offset.x += count * widthSize;
		
		GameObject tmpObj = GameObject.Instantiate(obj)as GameObject;
		tmpObj.transform.parent = this.gameObject.transform;
		tmpObj.transform.localScale = iconSize;
		tmpObj.transform.localPosition = offset;
		
		// Dictionary.Add throws if the same item appears twice in usedItem.
		showingObjs.Add(item, tmpObj);
		// draw icon
		return true;
	}
}
