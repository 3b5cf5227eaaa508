/*
 * Debug panel: each button parses an input field's text and writes the result into the shared
 * player data, then raises the matching change event so listeners update.
 */
using EVVONEX;
using UnityEngine;
using UnityEngine.UI;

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
		// Listeners are added once in Awake; each handler reads its input field only when clicked.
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
		// Secure mode masks typed characters; it opens with empty text, on a single line, with no
		// autocorrection.
		TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, autocorrection: false, multiline: false, secure: true);
	}

	public void ChangeLevel()
	{
		// int.Parse throws on text that isn't an integer, and nothing here catches it. The planet
		// is clamped to 1..1000, so 1500 becomes 1000 and 0 becomes 1.
		int planet = int.Parse(_planetNum.text);
		if (planet > 1000)
		{
			planet = 1000;
		}
		else if (planet < 1)
		{
			planet = 1;
		}
		BF_Singleton<BF_DataManager>.Instance.playerData._planetID = planet;
		int monster = int.Parse(_monsterNum.text);
		// The monster index is clamped to 0..9.
		if (monster > 9)
		{
			monster = 9;
		}
		else if (monster < 0)
		{
			monster = 0;
		}
		BF_Singleton<BF_DataManager>.Instance.playerData._monsterID = monster;
	}

	public void ChangeGold()
	{
		// Parsed as int and widened to double, so one entry adds at most int.MaxValue gold.
		double amount = int.Parse(_goldAmount.text);
		BF_Singleton<BF_DataManager>.Instance.playerData.gold += amount;
		EventManager.ChangeMoney(amount);
	}

	public void ChangeRedJewel()
	{
		int amount = int.Parse(_redJewelAmount.text);
		BF_Singleton<BF_DataManager>.Instance.playerData._jewel += amount;
		EventManager.ChangeJewel(amount);
	}

	public void ChangeGreenJewel()
	{
		int amount = int.Parse(_greenJewelAmount.text);
		BF_Singleton<BF_DataManager>.Instance.playerData._coin += amount;
		EventManager.ChangeCoin(amount);
	}

	public void EraseAll()
	{
		// Each currency is zeroed and its change event is raised with 0.
		BF_Singleton<BF_DataManager>.Instance.playerData._coin = 0;
		EventManager.ChangeCoin(0);
		BF_Singleton<BF_DataManager>.Instance.playerData.gold = 0.0;
		EventManager.ChangeMoney(0.0);
		BF_Singleton<BF_DataManager>.Instance.playerData._jewel = 0;
		EventManager.ChangeJewel(0);
	}
}
