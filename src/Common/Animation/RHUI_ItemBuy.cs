/*
 * Shop button handlers. Each item button stores its ITEM, and the buy button charges that item's
 * coin price from the main manager's profile and then saves.
 */
using UnityEngine;

public class RHUI_ItemBuy : MonoBehaviour {

	RHSMainManager mainMgr;
	
	/// <summary>
	/// Holds the enum's zero value until an item button is pressed.
	/// </summary>
	ITEM selectedItem = new ITEM();
	
	void Awake(){
		mainMgr = RHSMainManager.Instance;
	}

	void Buy(){
		
		int coin = mainMgr.userInfo.coin;
		int cost = mainMgr.itemsInfo[selectedItem].cost;
		
		Debug.Log(coin.ToString() + "," + cost.ToString());
		// Example: 1000 coins and a cost of 700 leave 300 coins and one more of the item. With 600
		// coins nothing is bought.
		if(coin >= cost){
			mainMgr.userInfo.ownedItem[selectedItem]++;
			mainMgr.userInfo.coin -= cost;
			Debug.Log("bought" + selectedItem.ToString() + mainMgr.userInfo.coin.ToString());

		}
		
		// Saving runs whether or not a purchase happened.
		mainMgr.SaveData();
		
	}
	
	
	void OnClick_Recover(){
		selectedItem = ITEM.RECOVERY;
	}
	
	void OnClick_ComboDefence(){
		selectedItem = ITEM.COMBO_DEFENCE;
	}
	
	void OnClick_ComboStart(){
		selectedItem = ITEM.COMBO_START;
	}
	
	void OnClick_FeverCombo(){
		selectedItem = ITEM.FEVER_COMBO;
	}
	
	void OnClick_FeverStart(){
		selectedItem = ITEM.FEVER_START;
	}
	
	void OnClick_FeverUp(){
		selectedItem = ITEM.FEVER_UP;
	}
	
	void OnClick_Random(){
		selectedItem = ITEM.RANDOM;
	}
	
	void OnClick_Revival(){
		selectedItem = ITEM.REVIVAL;
	}

	void OnClick_Buy(){
		Buy();
	}
}
