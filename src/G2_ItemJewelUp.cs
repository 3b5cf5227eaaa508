/*
 * A tappable pickup that uses the item set in itemID through ItemManager.
 */
using UnityEngine;
using EVVONEX;

public class G2_ItemJewelUp : G2_ItemUse
{
	public int itemID;

	public override void UseItem()
	{
		ItemManager.ItemUse(itemID);
	}
}
