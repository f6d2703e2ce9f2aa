/*
 * Classifies box items as positive or negative, and builds the list of positive ones by scanning
 * every BOX_ITEM value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Item
{
	[Serializable]
	public class BOX
	{
		public BOX_ITEM_TYPE GetEffectivity(BOX_ITEM item)
		{
			switch (item)
			{
			case BOX_ITEM.LIFE_INCREASE:
			case BOX_ITEM.COIN_INCREASE:
			case BOX_ITEM.JUDGE_INCREASE:
			case BOX_ITEM.SHILD:
				return BOX_ITEM_TYPE.POSITIVE;
			case BOX_ITEM.LIFE_DECREASE:
			case BOX_ITEM.FEVER_DECREASE:
			case BOX_ITEM.JUDGE_DECREASE:
				return BOX_ITEM_TYPE.NAGATIVE;
			// Any BOX_ITEM value not listed above is treated as negative.
			default:
				return BOX_ITEM_TYPE.NAGATIVE;
			}
		}

		public BOX_ITEM[] GetAllPositiveItems()
		{
			List<BOX_ITEM> list = new List<BOX_ITEM>();
			// The result follows Enum.GetValues order, so a value added to GetEffectivity's
			// positive cases appears here without changes to this method.
			BOX_ITEM[] values = (BOX_ITEM[])Enum.GetValues(typeof(BOX_ITEM));
			for (int i = 0; i < values.Length; i++)
			{
				BOX_ITEM item = values[i];
				if (this.GetEffectivity(item) == BOX_ITEM_TYPE.POSITIVE)
				{
					list.Add(item);
				}
			}
			return list.ToArray();
		}
	}

	public Item.BOX box = new Item.BOX();
}
