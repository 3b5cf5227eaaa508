/*
 * Applies the effect of an item from the item table. ItemUse switches on the item's type: coupons
 * roll a reward between the item's two values, scale it by a player effect bonus, add it to the
 * balance and raise the matching change event, while other types add collection progress, start
 * auto-click, extend buffs or open boxes. Random boxes and packages read a box table entry and
 * call back into ItemUse for the items they yield. Notify shows a message for the item when its
 * table row asks for one.
 */
using UnityEngine;
using System;
using EVVONEX;


public class ItemManager : MonoBehaviour
{


	private static double _duration;
	private static int _lang = 0;
	private static G2_GameManager gm;
	// Use this for initialization
	
	
	void Awake()
	{
		_lang = EVVONEX.BF_Singleton_MonoBehaviour<EVVONEX.BF_App>.Instance.LoadLanguage ();
	
	}


	public static void ItemUse(int itemID)
	{
		switch((ItemType)BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).itemType)
		{
		case ItemType.GoldCoupon:
			{
				// The roll runs from value1 up to but not including value2; example: a roll of 100
				// with an effect value of 0.2 pays (int)(100 × 1.2) = 120 gold.
				double temp =  UnityEngine.Random.RandomRange(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1,BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value2);

				int money =  (int)(temp * (1+BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[5].value));
				BF_Singleton<BF_DataManager>.Instance.playerData.gold += money;
				EventManager.ChangeMoney(BF_Singleton<BF_DataManager>.Instance.playerData.gold);
				Notify(itemID,money);
				break;
			}
		case ItemType.JewelCoupon:
			{
					
				int jewel =  UnityEngine.Random.RandomRange(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1,BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value2);
				
				int jewelbonus = (int)(jewel * (1 + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[6].value));
				BF_Singleton<BF_DataManager>.Instance.playerData._jewel += jewelbonus;
				EventManager.ChangeJewel(BF_Singleton<BF_DataManager>.Instance.playerData._jewel);
				Notify(itemID,jewelbonus);
				break;
			}
		case ItemType.CoinCoupon:
			{
				int coin =  UnityEngine.Random.RandomRange(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1,BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value2);
				int coinbonus = (int)(coin * (1 + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[7].value));
				BF_Singleton<BF_DataManager>.Instance.playerData._coin += coinbonus;
				EventManager.ChangeCoin(BF_Singleton<BF_DataManager>.Instance.playerData._coin);
				Notify(itemID,coinbonus);
				break;
			}
		case ItemType.GoldCouponFromMonster:
			{
				// Example: planet 2 and monster 3 give world 1, rank 4 and order 14, so the base
				// is a/10 × 14 + b; the table roll then acts as a percent of it, so a base of 500
				// with a roll of 150 gives 750 before the bonus.
				int world = BF_Singleton<BF_DataManager>.Instance.playerData._planetID-1;
				int rank =  BF_Singleton<BF_DataManager>.Instance.playerData._monsterID+1;
				int order = world * 10 + rank;
				
				float a =  GameObject.FindObjectOfType<G2_Planet>()._a;
				float b =  GameObject.FindObjectOfType<G2_Planet>()._b;

				int gold =  (int)(((a / 10.0f) * order) + b);
				double over = gold * UnityEngine.Random.RandomRange(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1,BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value2) * 0.01;
				int overlap = (int)(over * (1 + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[5].value));
				
				BF_Singleton<BF_DataManager>.Instance.playerData.gold += overlap;
				EventManager.ChangeMoney(BF_Singleton<BF_DataManager>.Instance.playerData.gold);
				Notify(itemID,overlap);
				break;
			}
		case ItemType.RandomBox:
			{
			

				// value2 sets how many draws the box makes; value1 names the box table entry.
				int dropnum =  BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value2;
				OpenRandomBox(itemID, dropnum);
				break;
			}
		case ItemType.Pakage:
			{
				OpenPackageBox(itemID);
				break;
			}
		case ItemType.Collection:
			{
				int id = BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1;
				// value1 is the collection index, and each use adds one.
				BF_Singleton<BF_DataManager>.Instance.playerData._CollectionInfo[id].currentValue++;
				Notify(itemID, 1);
				break;
			}
		case ItemType.AutoClick:
			{
				float time = BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1;
				float value =  BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value2;
				gm = GameObject.Find("World").GetComponent<G2_GameManager>();
				gm.ActiveSkill_05(time, value);
				break;
			}
		case ItemType.Buff_battleship_damage:
			{
				_duration = BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value2;
				// Buff time adds up over repeated uses, while the buff value is replaced by value1
				// read as a percent (25 becomes 0.25).
				BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[0].time += _duration;//배틀쉽
				BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[0].BuffValue = (float)(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1 * 0.01);
				EventManager.SetBuyBuff();
				break;
			}
			
		case ItemType.Buff_dron_damage:
			{
				_duration = BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value2;
				BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[1].time += _duration; //드론
				BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[1].BuffValue = (float)(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1 * 0.01);
				EventManager.SetBuyBuff();
				break;
			}
		default:
			break;
		}
	}
	
	static void OpenRandomBox(int itemID, int dropnum)
	{
		// Builds back-to-back integer slices of the roll range from each entry's weight, then
		// rolls dropnum times and applies the item whose slice holds each roll.
		int num = BF_Singleton<BF_Table>.Instance.GetTblRandomBox(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1).RandomItem.Length;
		int nTotalWeight = 0;
		RandomItem[] Random = BF_Singleton<BF_Table>.Instance.GetTblRandomBox(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1).RandomItem;
		probTable[] todrop = new probTable[num];
		for(int i =0; i < num;i++)
		{
			if(i == 0)
			{
				todrop[i].probMin = 0;
				todrop[i].probMax = Random[i].prob - 1;
			}
			else
			{
				// Example with weights 10 and 20: slices [0,9] and [10,29], total 30, and the
				// roll covers 0..29.
				todrop[i].probMin = todrop[i-1].probMax+1;
				todrop[i].probMax = todrop[i-1].probMax+Random[i].prob;
			}
			
			todrop[i].itemID = Random[i].itemID;
			nTotalWeight += Random[i].prob;
			
		}
		
		for(int g = 0; g < dropnum; g++)
		{
			// Range with int bounds excludes the top, so rolls run from 0 to nTotalWeight − 1,
			// matching the last slice's end.
			int randomWeight = UnityEngine.Random.Range(0, nTotalWeight);
			
			for(int i = 0; i < num; i++)
			{
				
				if(randomWeight >= todrop[i].probMin && randomWeight <= todrop[i].probMax)
				{
					// The chosen item goes through ItemUse again, so a box entry is handled by its
					// own item type.
					ItemUse(todrop[i].itemID);
				}
				else
					continue;
			}
		}
	}
	static void OpenPackageBox(int itemID)
	{
		int num = BF_Singleton<BF_Table>.Instance.GetTblRandomBox(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1).RandomItem.Length;
		int nTotalWeight = 0;
		RandomItem[] Random = BF_Singleton<BF_Table>.Instance.GetTblRandomBox(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1).RandomItem;
		probTable[] todrop = new probTable[num];


		ItemType itemtype = (ItemType)BF_Singleton<BF_Table>.Instance.GetTblRandomBox(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).value1).itmeType;
		for(int i =0; i < num;i++)
		{
			if(i == 0)
			{
				todrop[i].probMin = 0;
				todrop[i].probMax = Random[i].prob;
			}
			else
			{
				todrop[i].probMin = todrop[i-1].probMax+1;
				todrop[i].probMax = todrop[i-1].probMax+Random[i].prob;
			}
			
			todrop[i].itemID = Random[i].itemID;
			nTotalWeight += Random[i].prob;
			
		}
		// A package applies every listed entry once, in table order, without a roll.
		for(int g = 0; g < num; g++)
		{
			ItemUse(todrop[g].itemID);
		}
	}

	static void Notify(int itemID, int amount)
	{
		// Only items whose notify field is above 0 produce a message; that field is also the
		// string table ID of the text, read in the language loaded just before.
		if(BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).notify > 0)
		{
			_lang = EVVONEX.BF_Singleton_MonoBehaviour<EVVONEX.BF_App>.Instance.LoadLanguage ();
			string resource = EVVONEX.BF_Singleton<EVVONEX.BF_Table>.Instance.GetTblResource(EVVONEX.BF_Singleton<EVVONEX.BF_Table>.Instance.GetTblItem(itemID).resourceID).resource;
			string text = EVVONEX.BF_Singleton<EVVONEX.BF_Table>.Instance.GetTblStringCommon(EVVONEX.BF_Singleton<EVVONEX.BF_Table>.Instance.GetTblItem(itemID).notify).language[_lang].str;
			Dradetix_NotifyManager.instance.Add(resource, text, 5.0f, false);

            // The exploration result list gets the entry, with the amount, only when such a
            // manager exists.
            if (G2_ExplorationResultManager.instance != null)
                G2_ExplorationResultManager.instance.Add(resource, text, amount);
		}
	}
}
