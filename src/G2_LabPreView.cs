/*
 * Fills a lab preview panel on each enable from the player's lab slot _labID and the tables, in
 * the loaded language. Slot 1 prefixes its descriptions with the current and next manual damage.
 * Other slots show the next entry's description, or "--" when nextID is 0. Level-up disables the
 * button, plays the particle for one second, sends LevelUp with the slot to _gameObject and hides
 * the sub popup.
 */
using UnityEngine;
using System.Collections;
using EVVONEX;
using UnityEngine.UI;

public class G2_LabPreView : MonoBehaviour 
{
	public Text 	_title;
	public Image 	_icon;
	public Image 	_imageArrow;		
	public Text 	_currentText;
	public Text 	_nextString;
	public Button 	_btnLevelUp;
	public int		_labID;
	public GameObject		_gameObject;
	public GameObject		_paticle;

	int 	_curTblID;
	int 	_nextTblID;
	int 	_maxLevel;
	int 	_lang;
	double 	_curMoney;
	double 	_reqMoney;

	bool	_showGauge;
	
	void Awake()
	{
		// The listener is added once, in Awake, so re-enabling the panel does not stack handlers.
		_btnLevelUp 	= _btnLevelUp.gameObject.GetComponent<Button> ();
		_btnLevelUp.onClick.AddListener(LevelUp);
	}

	void OnEnable()
	{
		_lang		= BF_App.Instance.LoadLanguage ();
		_curTblID = BF_DataManager.Instance.playerData._LabInfo[_labID].labID;
		_nextTblID = BF_Table.Instance.GetTblLab (_curTblID).nextID;
		_maxLevel  = BF_Table.Instance.GetTblLab (_curTblID).maxLevel;
		// Gold and price are read once per enable, so the button state does not follow balance
		// changes while the panel stays open.
		_curMoney = BF_DataManager.Instance.playerData.gold;
		_reqMoney = BF_DataManager.Instance.playerData._LabInfo [_labID].reqGold;
		
		_title.text = BF_Table.Instance.GetTblStringCommon (BF_Table.Instance.GetTblLab (_curTblID).stringID_Name).language [_lang].str;
		
		_icon.sprite = Dradetix_Resource.GetSprite (BF_Table.Instance.GetTblResource (BF_Table.Instance.GetTblLab (_curTblID).resource).resource);

		if(_labID == 1)
		{
			_currentText.text 	= BF_DataManager.Instance.playerData._manualDamage.ToString() + BF_Table.Instance.GetTblStringCommon (BF_Table.Instance.GetTblLab (_curTblID).stringID_Desc).language [_lang].str;
			_nextString.text 	= BF_DataManager.Instance.playerData._manualDamageNext.ToString() + BF_Table.Instance.GetTblStringCommon (BF_Table.Instance.GetTblLab (_curTblID).stringID_Desc).language [_lang].str;
		}
		else
		{
			_currentText.text = BF_Table.Instance.GetTblStringCommon (BF_Table.Instance.GetTblLab (_curTblID).stringID_Desc).language [_lang].str;
			if(_nextTblID == 0)
			{
				_nextString.text = "--";
			}
			else
			{
				_nextString.text  = BF_Table.Instance.GetTblStringCommon (BF_Table.Instance.GetTblLab (_nextTblID).stringID_Desc).language [_lang].str;
			}
		}
		LevelUpCheck ();
	}
	
	void LevelUpCheck()
	{
		// Only lab slot 0 shows the level-up button here; other slots hide it. It is on below the
		// max level while gold covers the price.
		if (_labID == 0) 
		{
			_btnLevelUp.transform.gameObject.SetActive(true);
			if (BF_DataManager.Instance.playerData._LabInfo [_labID].level < _maxLevel && _curMoney >= _reqMoney) 
			{
				_btnLevelUp.interactable = true;
			} 
			else
			{
				_btnLevelUp.interactable = false;
			} 
		}
		else
		{
			_btnLevelUp.transform.gameObject.SetActive(false);
		}
	}

	public void LevelUp()
	{
		// Disabling the button first blocks repeated presses during the one-second wait.
		_btnLevelUp.interactable = false;
		StartCoroutine (WaitSec(1.0f));

	}
	IEnumerator WaitSec(float sec)
	{
		_paticle.SetActive(true);
		yield return new WaitForSeconds (sec);
		_paticle.SetActive(false);
		// SendMessage calls a LevelUp method on _gameObject's components; with no receiver, Unity
		// logs an error by default.
		_gameObject.SendMessage("LevelUp" ,_labID);
		Dradetix_Popup.instance.HideSub();
	}
}
