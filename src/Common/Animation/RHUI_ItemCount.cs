/*
 * Shows the owned count of one item each frame. It activates the child objects when the count is
 * positive and deactivates them otherwise.
 */
using UnityEngine;

public class RHUI_ItemCount : MonoBehaviour {
	
	public UILabel countLabel;
	public ITEM itemType;
	int itemCount;
	RHSMainManager mainMgr;

	
	/// <summary>
	/// Starts true, so a positive count on the first frame does not call Show.
	/// </summary>
	bool isShowing = true;
	public GameObject[] childrens;
	void Awake(){
		mainMgr = RHSMainManager.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		
		itemCount = mainMgr.userInfo.ownedItem[itemType];
		if(itemCount > 0){
			if(!isShowing)Show();
			countLabel.text = itemCount.ToString();
		}
		else{
			// Hide is not guarded by isShowing, so it runs on every frame while the count is 0.
			Hide();
		}
	}
	
	void Show(){
		
		foreach(GameObject child in childrens){
			child.SetActive(true);
		}
		isShowing = true;
	}
	
	void Hide(){
		
		foreach(GameObject child in childrens){
			child.SetActive(false);
		}
		isShowing = false;
	}
}
