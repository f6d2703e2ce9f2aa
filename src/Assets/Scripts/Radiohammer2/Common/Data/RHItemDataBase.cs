/*
 * Builds the shop catalogue of eight items, each with display text, a coin price and a callback
 * that switches on its effect in a game logic object's ExtraEffect. Init must run before itemsInfo
 * is used: it creates a fresh dictionary, fills the fixed array, then indexes every entry by its
 * itemEnum. Calling Init again replaces the dictionary instead of adding to it, so anything still
 * holding the old dictionary keeps the old data.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHItemDataBase{

	RHItemInfo[] itemDataBase;
	public Dictionary<ITEM, RHItemInfo> itemsInfo = new Dictionary<ITEM, RHItemInfo>();
	
	public RHItemDataBase(){
	
	}
	
	public void Init(){
		itemsInfo = new Dictionary<ITEM, RHItemInfo>();
		// The size must match the number of entries InitBaseData fills, because FillItemInfo reads
		// itemEnum from every slot.
		itemDataBase = new RHItemInfo[8];
		InitBaseData();
		FillItemInfo();
	}
	
	void FillItemInfo(){
		for(int i = 0; i < itemDataBase.Length; i++){
			// Add throws on a repeated key, so each entry needs a distinct itemEnum.
			itemsInfo.Add(itemDataBase[i].itemEnum, itemDataBase[i]);
		}
	}
	
	void InitBaseData(){
		itemDataBase[0] = new RHItemInfo();
		itemDataBase[0].itemEnum = ITEM.RECOVERY;
		itemDataBase[0].name = "체력 회복";
		itemDataBase[0].tooltip = "매 5초마다 1씩 체력을 회복합니다.";
		itemDataBase[0].payType = PAYMENT_TYPE.COIN;
		itemDataBase[0].cost = 700;
		// This increments instead of setting, so applying the callback twice gives
		// continuosRecovery 2.
		itemDataBase[0].func = (logic) =>{
			logic.extraValue.continuosRecovery++;
		};
		
		itemDataBase[1] = new RHItemInfo();
		itemDataBase[1].itemEnum = ITEM.REVIVAL;
		itemDataBase[1].name = "부활";
		itemDataBase[1].tooltip = "매 5초마다 체력을 소량 회복";
		itemDataBase[1].payType = PAYMENT_TYPE.COIN;
		itemDataBase[1].cost = 1300;
		itemDataBase[1].func = (logic) =>{
			logic.extraValue.revive_Item = true;
		};
		
		itemDataBase[2] = new RHItemInfo();
		itemDataBase[2].itemEnum = ITEM.RANDOM;
		itemDataBase[2].name = "선물상자";
		itemDataBase[2].tooltip = "매 5초마다 체력을 소량 회복";
		itemDataBase[2].payType = PAYMENT_TYPE.COIN;
		itemDataBase[2].cost = 1200;
		itemDataBase[2].func = (logic) =>{
			logic.extraValue.randomBox = true;
		};
		
		itemDataBase[3] = new RHItemInfo();
		itemDataBase[3].itemEnum = ITEM.COMBO_DEFENCE;
		itemDataBase[3].name = "콤보 방어";
		itemDataBase[3].tooltip = "배드, 미스 발생 시 콤보가 초기화되지 않도록 3회까지 막아줍니다.";
		itemDataBase[3].payType = PAYMENT_TYPE.COIN;
		itemDataBase[3].cost = 1000;
		itemDataBase[3].func = (logic) =>{
			// This sets instead of adding, so applying the callback twice still leaves 3 defences.
			logic.extraValue.comboDefence = 3;
		};
		
		itemDataBase[4] = new RHItemInfo();
		itemDataBase[4].itemEnum = ITEM.COMBO_START;
		itemDataBase[4].name = "콤보의 달인";
		itemDataBase[4].tooltip = "게임 시작 시 30콤보 상태에서 시작합니다.";
		itemDataBase[4].payType = PAYMENT_TYPE.COIN;
		itemDataBase[4].cost = 900;
		itemDataBase[4].func = (logic) =>{
			// Also raises the logic object's isComboStains flag along with the 30-combo start.
			logic.extraValue.comboStart = 30;
			logic.isComboStains = true;
		};
		
		itemDataBase[5] = new RHItemInfo();
		itemDataBase[5].itemEnum = ITEM.FEVER_COMBO;
		itemDataBase[5].name = "피버 콤보";
		itemDataBase[5].tooltip = "피버 상태 일때 콤보가 2배씩 상승합니다.";
		itemDataBase[5].payType = PAYMENT_TYPE.COIN;
		itemDataBase[5].cost = 1000;
		itemDataBase[5].func = (logic) =>{
			logic.extraValue.feverCombo = 2;
		};
		
		itemDataBase[6] = new RHItemInfo();
		itemDataBase[6].itemEnum = ITEM.FEVER_UP;
		itemDataBase[6].name = "피버 업";
		itemDataBase[6].tooltip = "타격으로 획득하는 피버 게이지의 양이 1씩 늘어납니다.";
		itemDataBase[6].payType = PAYMENT_TYPE.COIN;
		itemDataBase[6].cost = 1200;
		itemDataBase[6].func = (logic) =>{
			// Stacks the same way as recovery: each application adds 1 to feverUp.
			logic.extraValue.feverUp ++;
		};
		
		itemDataBase[7] = new RHItemInfo();
		itemDataBase[7].itemEnum = ITEM.FEVER_START;
		itemDataBase[7].name = "피버 스타트";
		itemDataBase[7].tooltip = "게임 시작 시 피버 게이지가 가득 찬 상태로 시작합니다.";
		itemDataBase[7].payType = PAYMENT_TYPE.COIN;
		itemDataBase[7].cost = 1100;
		itemDataBase[7].func = (logic) =>{
			logic.extraValue.feverStart = true;
		};
	}
	
	
}
