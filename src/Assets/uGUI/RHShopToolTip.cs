/*
 * Shows a shop tooltip. Each button handler sets the icon sprite, then fills name, price and tip
 * text from RHSMainManager.Instance.itemsInfo for one item. Start shows the first item.
 */
using UnityEngine;

public class RHShopToolTip : MonoBehaviour {
	
	public UISprite icon;
	public UILabel itemName;
	public UILabel itemPrice;
	public UILabel itemTip;
	
	/// <summary>
	/// Indexes 0–5 are paired by hand with the item each handler passes, so reordering this array
	/// changes which icon each item shows.
	/// </summary>
	public string[] icons = new string[]{"ItemHpUp", "ItemCombo", "ItemCombo30", "ItemExpx2", "ItemFever", "ItemFeverStart"};
	
	// Use this for initialization
	void Start () {
		OnPotion();
	}
	
	
	public void OnPotion()
	{
		icon.spriteName = icons[0];
		DrawToolTip(ITEM.RECOVERY);
	}
	public void OnComboShild()
	{
		icon.spriteName = icons[1];
		DrawToolTip(ITEM.COMBO_DEFENCE);
	}
	public void OnComboStart()
	{
		icon.spriteName = icons[2];
		DrawToolTip(ITEM.COMBO_START);
	}
	public void OnExp()
	{
		icon.spriteName = icons[3];
		DrawToolTip(ITEM.FEVER_COMBO);
	}
	public void OnFever()
	{
		icon.spriteName = icons[4];
		DrawToolTip(ITEM.FEVER_UP);
	}
	public void OnFeverStart()
	{
		icon.spriteName = icons[5];
		DrawToolTip(ITEM.FEVER_START);
	}
	
	void DrawToolTip(ITEM itemType)
	{
		// itemsInfo is indexed by the item enum and looked up again for each field.
		itemName.text = RHSMainManager.Instance.itemsInfo[itemType].name;
		itemPrice.text = RHSMainManager.Instance.itemsInfo[itemType].cost.ToString();
		itemTip.text = RHSMainManager.Instance.itemsInfo[itemType].tooltip;
	}
	
}
