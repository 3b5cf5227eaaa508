/*
 * Rebuilds the summed effect bonuses in the shared player data from the collections. Every effect
 * slot is zeroed, then each collection's current table entry adds its two type/value pairs. Runs
 * in Awake when tables are ready, and again on each effect-change event while enabled;
 * G2_Charactor multiplies damage by these sums.
 */
using EVVONEX;
using UnityEngine;

public class G2_CollectionManager : MonoBehaviour
{
	private void Awake()
	{
		if (BF_Singleton<BF_Table>.Instance.IsTableComplete())
		{
			ReCalc();
		}
	}

	private void OnEnable()
	{
		EventManager.OnEffectChange += ReCalc;
	}

	private void OnDisable()
	{
		EventManager.OnEffectChange -= ReCalc;
	}

	public void ReCalc()
	{
		// Zeroing first makes ReCalc repeatable; without it, each event would add every bonus
		// again.
		int effectCount = BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo.Length;
		for (int i = 0; effectCount > i; i++)
		{
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[i].value = 0f;
		}
		int collectionCount = BF_Singleton<BF_DataManager>.Instance.playerData._CollectionInfo.Length;
		for (int i = 0; collectionCount > i; i++)
		{
			int collectionID = BF_Singleton<BF_DataManager>.Instance.playerData._CollectionInfo[i].collectionID;
			// Each entry carries two independent bonuses, type1/value1 and type2/value2, and both
			// are added the same way.
			int type = BF_Singleton<BF_Table>.Instance.GetTblCollection(collectionID).type1;
			float value = BF_Singleton<BF_Table>.Instance.GetTblCollection(collectionID).value1;
			SetEffect(type, value);
			int type2 = BF_Singleton<BF_Table>.Instance.GetTblCollection(collectionID).type2;
			float value2 = BF_Singleton<BF_Table>.Instance.GetTblCollection(collectionID).value2;
			SetEffect(type2, value2);
		}
	}

	/// <summary>
	/// Maps an effect type to its slot in _EffectInfo and adds the value, so bonuses of one type
	/// sum. IncAllAttack values of 0.1 and 0.05 give slot 0 a value of 0.15, which Click applies as
	/// a factor of 1.15. Types with no case here change nothing.
	/// </summary>
	private void SetEffect(int type, float value)
	{
		switch ((EVVONEX.Effect)type)
		{
		case EVVONEX.Effect.IncAllAttack:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[0].value += value;
			break;
		case EVVONEX.Effect.IncBattleShipDemageRate:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[1].value += value;
			break;
		case EVVONEX.Effect.IncDronDemageRate:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[2].value += value;
			break;
		case EVVONEX.Effect.IncSpecialDemageRate:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[3].value += value;
			break;
		case EVVONEX.Effect.AutoClick:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[4].value += value;
			break;
		case EVVONEX.Effect.IncGodlRate:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[5].value += value;
			break;
		case EVVONEX.Effect.IncJewelRate:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[6].value += value;
			break;
		case EVVONEX.Effect.IncCoinRate:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[7].value += value;
			break;
		case EVVONEX.Effect.IncCreticalDemageRate:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[8].value += value;
			break;
		case EVVONEX.Effect.IncCreaticalProb:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[9].value += value;
			break;
		case EVVONEX.Effect.DecMonsterHPRate:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[10].value += value;
			break;
		case EVVONEX.Effect.IncBattleShipDemagTime:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[12].value += value;
			break;
		case EVVONEX.Effect.IncDronDemageTime:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[13].value += value;
			break;
		case EVVONEX.Effect.IncAllAttackTime:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[14].value += value;
			break;
		// Slot 11 belongs to this type, even though it is listed after the time effects in slots
		// 12 to 14.
		case EVVONEX.Effect.DecExpTimeRate:
			BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[11].value += value;
			break;
		}
	}
}
