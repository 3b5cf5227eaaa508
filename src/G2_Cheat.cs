using EVVONEX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Test panel for setting the stage and adding or clearing currencies; all input fields are parsed
/// with int.Parse.
/// </summary>
public class G2_Cheat : MonoBehaviour
{
	public InputField _planetNum;

	public InputField _monsterNum;

	public InputField _goldAmount;

	public InputField _redJewelAmount;

	public InputField _greenJewelAmount;

	public Button _btn;

	public Button _btnGetGold;

	public Button _btnGetRedJewel;

	public Button _btnGetGreenJewel;

	public Button _btnEraseAll;

	private void Awake()
	{
		_btn = _btn.gameObject.GetComponent<Button>();
		_btn.onClick.AddListener(ChangeLevel);
		_btnGetGold = _btnGetGold.gameObject.GetComponent<Button>();
		_btnGetGold.onClick.AddListener(ChangeGold);
		_btnGetRedJewel = _btnGetRedJewel.gameObject.GetComponent<Button>();
		_btnGetRedJewel.onClick.AddListener(ChangeRedJewel);
		_btnGetGreenJewel = _btnGetGreenJewel.gameObject.GetComponent<Button>();
		_btnGetGreenJewel.onClick.AddListener(ChangeGreenJewel);
		_btnEraseAll = _btnEraseAll.gameObject.GetComponent<Button>();
		_btnEraseAll.onClick.AddListener(EraseAll);
	}

	public void OpenKeyboard()
	{
		TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, autocorrection: false, multiline: false, secure: true);
	}

	public void ChangeLevel()
	{
		// int.Parse throws on empty or non-numeric text, so a blank field aborts the whole level
		// change.
		int num = int.Parse(_planetNum.text);
		if (num > 1000)
		{
			// Planet is clamped to 1–1000 and monster to 0–9.
			num = 1000;
		}
		else if (num < 1)
		{
			num = 1;
		}
		BF_Singleton<BF_DataManager>.Instance.playerData._planetID = num;
		int num2 = int.Parse(_monsterNum.text);
		if (num2 > 9)
		{
			num2 = 9;
		}
		else if (num2 < 0)
		{
			num2 = 0;
		}
		BF_Singleton<BF_DataManager>.Instance.playerData._monsterID = num2;
	}

	public void ChangeGold()
	{
		double d = int.Parse(_goldAmount.text);
		BF_Singleton<BF_DataManager>.Instance.playerData.gold += d;
		EventManager.ChangeMoney(d);
	}

	public void ChangeRedJewel()
	{
		int num = int.Parse(_redJewelAmount.text);
		BF_Singleton<BF_DataManager>.Instance.playerData._jewel += num;
		// The event receives the added amount, not the new balance, unlike the skill drain which
		// sends the total.
		EventManager.ChangeJewel(num);
	}

	public void ChangeGreenJewel()
	{
		int num = int.Parse(_greenJewelAmount.text);
		BF_Singleton<BF_DataManager>.Instance.playerData._coin += num;
		EventManager.ChangeCoin(num);
	}

	public void EraseAll()
	{
		BF_Singleton<BF_DataManager>.Instance.playerData._coin = 0;
		EventManager.ChangeCoin(0);
		BF_Singleton<BF_DataManager>.Instance.playerData.gold = 0.0;
		EventManager.ChangeMoney(0.0);
		BF_Singleton<BF_DataManager>.Instance.playerData._jewel = 0;
		EventManager.ChangeJewel(0);
	}
}
