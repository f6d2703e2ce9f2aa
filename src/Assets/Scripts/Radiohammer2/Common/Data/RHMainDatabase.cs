/*
 * Owns the player profile and the character and manager catalogues, and moves the profile to and
 * from PlayerPrefs. Init runs its steps in a fixed order: fresh objects, catalogue arrays,
 * dictionaries built from those arrays, the stored profile loaded over the zero defaults, then
 * fixed default selections and a coin top-up. Saving writes the same keys that loading reads. The
 * character and manager selections are not among those keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RHMainDatabase{
	
	public RHUserInfo userInfo;
	public Dictionary<CHARACTER, RHCharacterInfo> charactersInfo;
	public Dictionary<MANAGER, RHManaerInfo> managersInfo;

	RHCharacterInfo[] CharacterDataBase;
	RHManaerInfo[] ManagerDataBase;
	
	
public RHMainDatabase(){
	}
	
	public void Init(){
		userInfo = new RHUserInfo();
		charactersInfo = new Dictionary<CHARACTER, RHCharacterInfo>();
		managersInfo = new Dictionary<MANAGER, RHManaerInfo>();
		// The fill steps index the arrays that InitBaseData creates, so it must run first.
		InitBaseData();
		FillCharacterInfo();
		FillManagerInfo();
		// Loading runs after the new RHUserInfo has a zero entry for every item, and LoadUserInfo
		// then overwrites those entries.
		LoadUserInfo();
		// These assignments replace any earlier selection, so every Init begins with this
		// character and manager.
		userInfo.characterSelect = CHARACTER.MC_WAYNE;
		userInfo.managerSelect = MANAGER.BURNING_HEART;
		// Example: a stored balance of 500 becomes 200500, while a balance of 1000 or more is left
		// alone.
		if(userInfo.coin < 1000){
			userInfo.coin += 200000;
		}
		
	}
	
	public void LoadUserInfo(){
		// GetInt returns 0 for a key that was never saved, so a first run loads an all-zero
		// profile.
		userInfo.ID = PlayerPrefs.GetInt("userID");
		userInfo.coin = PlayerPrefs.GetInt("userCoin");
		userInfo.vinyl = PlayerPrefs.GetInt("userVinyl");
		userInfo.bestScore = PlayerPrefs.GetInt("userBestScore");

		foreach(ITEM item in Enum.GetValues(typeof(ITEM))){
			// Keys are built from enum names, for example ITEM_RECOVERY, so renaming an ITEM
			// member makes its stored count load as 0.
			userInfo.ownedItem[item] = PlayerPrefs.GetInt("ITEM_" + item.ToString());
		}
	}
	
	public void SaveUserInfo(){
		PlayerPrefs.SetInt("userID", userInfo.ID);
		PlayerPrefs.SetInt("userCoin", userInfo.coin);
		PlayerPrefs.SetInt("userVinyl", userInfo.vinyl);
		PlayerPrefs.SetInt("userBestScore", userInfo.bestScore);
		foreach(ITEM item in Enum.GetValues(typeof(ITEM))){
			PlayerPrefs.SetInt("ITEM_" + item.ToString(), userInfo.ownedItem[item]);
		}
	}
	
	void FillCharacterInfo(){
		if(charactersInfo != null){
			// The key-to-slot pairing is written by hand and must agree with the characterEnum set
			// in InitBaseData.
			charactersInfo.Add(CHARACTER.MC_WAYNE, CharacterDataBase[0]);
			charactersInfo.Add(CHARACTER.SIMPLEY_LITA, CharacterDataBase[1]);
			charactersInfo.Add(CHARACTER.JULY_ANN, CharacterDataBase[2]);
		}
	}
	
	void FillManagerInfo(){
		if(managersInfo != null){
			managersInfo.Add(MANAGER.BURNING_HEART, ManagerDataBase[0]);
			managersInfo.Add(MANAGER.SHOEGUN, ManagerDataBase[1]);
			managersInfo.Add(MANAGER.MISS_RABBIT, ManagerDataBase[2]);
		}
	}
	
	
	void InitBaseData(){
		CharacterDataBase = new RHCharacterInfo[3];
		
		CharacterDataBase[0] = new RHCharacterInfo();
		CharacterDataBase[0].characterEnum = CHARACTER.MC_WAYNE;
		CharacterDataBase[0].HP = 120;
		CharacterDataBase[0].name = "MC Wayne";
		CharacterDataBase[0].prefebFilename = "Player_McWayne";
		// Each character's defaultManager is the manager stored at the same array index.
		CharacterDataBase[0].defaultManager = MANAGER.BURNING_HEART;
		
		CharacterDataBase[1] = new RHCharacterInfo();
		CharacterDataBase[1].characterEnum = CHARACTER.SIMPLEY_LITA;
		CharacterDataBase[1].HP = 100;
		CharacterDataBase[1].name = "Simply Lita";
		CharacterDataBase[1].prefebFilename = "Player_lita";
		CharacterDataBase[1].defaultManager = MANAGER.SHOEGUN;
		
		CharacterDataBase[2] = new RHCharacterInfo();
		CharacterDataBase[2].characterEnum = CHARACTER.JULY_ANN;
		CharacterDataBase[2].HP = 100;
		CharacterDataBase[2].name = "July Ann";
		CharacterDataBase[2].prefebFilename = "Player_Ann";
		CharacterDataBase[2].defaultManager = MANAGER.MISS_RABBIT;
		
		
		ManagerDataBase = new RHManaerInfo[3];
		
		ManagerDataBase[0] = new RHManaerInfo();
		ManagerDataBase[0].name = "Burning Heart";
		ManagerDataBase[0].managerEnum = MANAGER.BURNING_HEART;
		// All three managers are free, with no payment type and zero cost.
		ManagerDataBase[0].payType = PAYMENT_TYPE.NONE;
		ManagerDataBase[0].cost = 0;
		ManagerDataBase[0].prefebFilename = "Manager_BurningHeart";
		
		ManagerDataBase[1] = new RHManaerInfo();
		ManagerDataBase[1].name = "Shogun";
		ManagerDataBase[1].managerEnum = MANAGER.SHOEGUN;
		ManagerDataBase[1].payType = PAYMENT_TYPE.NONE;
		ManagerDataBase[1].cost = 0;
		ManagerDataBase[1].prefebFilename = "Manager_Shogun";
		
		ManagerDataBase[2] = new RHManaerInfo();
		ManagerDataBase[2].name = "Miss Rabbit";
		ManagerDataBase[2].managerEnum = MANAGER.MISS_RABBIT;
		ManagerDataBase[2].payType = PAYMENT_TYPE.NONE;
		ManagerDataBase[2].cost = 0;
		ManagerDataBase[2].prefebFilename = "Manager_Msravit";
	}
}
