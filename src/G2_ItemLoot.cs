/*
 * A tappable pickup that uses its item and then shows a fly effect chosen by the item's table
 * type. Gold coupons, gold coupons from monsters and random boxes share the gold effect. Jewel
 * coupons, coin coupons and collection items each have their own effect.
 */
using UnityEngine;
using EVVONEX;

public class G2_ItemLoot : G2_ItemUse 
{
	public int itemID;

	public override void UseItem()
	{
		ItemManager.ItemUse(itemID);

		GameObject flyObj = null;
		switch((EVVONEX.ItemType)BF_Table.Instance.GetTblItem(itemID).itemType)
		{
			case EVVONEX.ItemType.GoldCoupon:
				flyObj = Singleton<ObjectPool>.Instance.PopFromPool("Fly_Eft_Gold");
				break;

			case EVVONEX.ItemType.JewelCoupon:
				flyObj = Singleton<ObjectPool>.Instance.PopFromPool("Fly_Eft_Jewel");
				break;

			case EVVONEX.ItemType.CoinCoupon:
				flyObj = Singleton<ObjectPool>.Instance.PopFromPool("Fly_Eft_Coin");
				break;

			case EVVONEX.ItemType.Collection:
				flyObj = Singleton<ObjectPool>.Instance.PopFromPool("Fly_Eft_Collection");
				break;

			case EVVONEX.ItemType.GoldCouponFromMonster:
				flyObj = Singleton<ObjectPool>.Instance.PopFromPool("Fly_Eft_Gold");
				break;

			case EVVONEX.ItemType.RandomBox:
				flyObj = Singleton<ObjectPool>.Instance.PopFromPool("Fly_Eft_Gold");
				break;

			// Other items have no fly effect.
			default:
				return;
		}
		// The effect starts where the pickup stood, because UseItem runs before G2_ItemUse returns
		// the pickup to its pool.
		flyObj.transform.position = this.transform.position;
		flyObj.SetActive(true);
	}
}
