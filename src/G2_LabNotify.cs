/*
 * Every second, counts the lab upgrades the player can afford and checks whether the ship enchant
 * is affordable. The tab badge shows when either holds. G2_LabSubNofity reads _num and _enchant to
 * drive its own badges.
 */
using UnityEngine;

public class G2_LabNotify : MonoBehaviour 
{
	public GameObject _tabbNotify;
	public int _num;

	public bool _enchant;
	
	int 	_curTblID;
	double 	_curCoin;
	int 	_reqCoin;  
	double 	_reqGold; 		
	double 	_curretnGold;

	void OnEnable()
	{
		EventManager.OnCheckEverySecound += new EventManager.CheckEverySecound (Check);
		
	}
	void OnDisable()
	{
		EventManager.OnCheckEverySecound -= new EventManager.CheckEverySecound (Check);
	}
	void Check()
	{
		// The count restarts on each tick, so it reflects the current balance only.
		_num = 0;
		_curTblID 		= EVVONEX.BF_DataManager.Instance.playerData._LabInfo[1].labID;
		_reqGold  		= EVVONEX.BF_DataManager.Instance.playerData._LabInfo[1].reqGold;
		_curretnGold 	= EVVONEX.BF_DataManager.Instance.playerData.gold;
		if(_curretnGold >= _reqGold)
		{
			_num++;
		}

		// Slots 2 to 6 also need the skill at index slot minus 2 to be unlocked. Example: slot 4
		// checks _SkillInfo[2].isUnlock. Slot 0 is never counted.
		for (int i = 2; i < 7; i++) 
		{
			_curTblID 		= EVVONEX.BF_DataManager.Instance.playerData._LabInfo[i].labID;
			_reqGold  		= EVVONEX.BF_DataManager.Instance.playerData._LabInfo[i].reqGold;
			_curretnGold 	= EVVONEX.BF_DataManager.Instance.playerData.gold;
			if(_curretnGold >= _reqGold && EVVONEX.BF_DataManager.Instance.playerData._SkillInfo[i-2].isUnlock)
			{
					_num++;
			}
		}
		// Enchanting is flagged separately when the balance in the enchant's currency covers the
		// current ship's enchant requirement.
		_curCoin 		= EVVONEX.BF_DataManager.Instance.playerData.Balance(EVVONEX.BF_Table.Instance.GetTblEnchant(EVVONEX.BF_DataManager.Instance.playerData._btShipID).priceType);
		_reqCoin  		= EVVONEX.BF_Table.Instance.GetTblEnchant(EVVONEX.BF_DataManager.Instance.playerData._btShipID).reqNum;
		if(_curCoin >= _reqCoin)
		{
			_enchant = true;
		}
		else
		{
			_enchant = false;
		}
		NotifiyEnable();
	}

	void NotifiyEnable()
	{
		if(_num > 0 || _enchant)
		{
			_tabbNotify.SetActive(true);
		}
		else if(_num == 0 && !_enchant)
		{
			_tabbNotify.SetActive(false);
		}
	}
}
