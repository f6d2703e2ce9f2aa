/*
 * Creates pooled copies of configured monster objects when the component is enabled. Each copy
 * gets a sequential pattern number, starting at an offset chosen by its monster type. The source
 * object is then destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RH_MonsterPooling : MonoBehaviour
{
	public enum MONSTER_TYPE
	{
		Monster_A,
		Monster_B,
		Monster_C,
		Monster_D
	}

	[Serializable]
	public class MonsterResource
	{
		public RH_MonsterPooling.MONSTER_TYPE monsterType = RH_MonsterPooling.MONSTER_TYPE.Monster_A;

		public GameObject monsterObject;

		public int poolingCount = 4;
	}

	public List<RH_MonsterPooling.MonsterResource> monsterResourceList = new List<RH_MonsterPooling.MonsterResource>();

	private void OnEnable()
	{
		foreach (RH_MonsterPooling.MonsterResource resource in this.monsterResourceList)
		{
			// Each type owns a block of four numbers, so with the default poolingCount of 4,
			// Monster_B clones get 4, 5, 6 and 7; a larger poolingCount runs into the next type's
			// block.
			int patternNum = this.GetStartNum(resource.monsterType);
			for (int i = 0; i < resource.poolingCount; i++)
			{
				GameObject monster = (GameObject)UnityEngine.Object.Instantiate(resource.monsterObject);
				monster.GetComponent<RHUSequencerMonster>().monsterPatternNum = patternNum;
				monster.GetComponent<RHUSequencerMonster>().enabled = true;
				patternNum++;
			}
			// The source object is destroyed only after all of its clones have been instantiated
			// from it.
			UnityEngine.Object.Destroy(resource.monsterObject);
		}
	}

	private int GetStartNum(RH_MonsterPooling.MONSTER_TYPE monsterType)
	{
		switch (monsterType)
		{
		case RH_MonsterPooling.MONSTER_TYPE.Monster_A:
			return 0;
		case RH_MonsterPooling.MONSTER_TYPE.Monster_B:
			return 4;
		case RH_MonsterPooling.MONSTER_TYPE.Monster_C:
			return 8;
		case RH_MonsterPooling.MONSTER_TYPE.Monster_D:
			return 12;
		default:
			return 0;
		}
	}
}
