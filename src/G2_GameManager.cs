/*
 * Drives the main game screen. It shows the jewel, gold and coin balances and the current planet
 * and monster, refreshing them from the money and monster events while enabled. MenuCheck fires
 * the every-second event and counts down the exploration timers each second, and the notify
 * components run on that loop. Each skill reads its lab slot's table entry, starts an effect
 * coroutine on the player and puts a named button on cooldown. Escape goes through Onback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using EVVONEX;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
public class G2_GameManager : MonoBehaviour {
	public GameObject wnd;
	[Space(10)]
	public GameObject skill01;
	public GameObject skill02;
	public GameObject skill03;
	public GameObject skill04;

	public GameObject _msgPop;
	[Space(10)]
	public Text 	_jewelText;
	public Text 	_goldText;
	public Text 	_coinText;
	[Space(5)]
	public Text 	_currentPlanetText;
	public Text 	_currentMonsterText;
	[Space(5)]
	public Animator	_jewelBG;
	public Animator	_goldBG;
	public Animator	_coinBG;
	[Space(5)]
	public G2_Charactor player;
	public GameObject dron;
	
	bool	_OnSkill01 =false;
	bool	_OnSkill02 =false;
	bool	_OnSkill03 =false;
	bool	_OnSkill04 =false;
	bool	_OnSkill05 =false;

	[SerializeField]
	private EventSystem eventSystem;

	/// <summary>
	/// Centimetres per inch, used to turn the drag threshold into pixels.
	/// </summary>
	private const float inchToCm = 2.54f;

	/// <summary>
	/// Physical drag distance. Example: 0.5 cm at 326 dpi gives 0.5 × 326 / 2.54 = 64.17, stored as
	/// 64 pixels.
	/// </summary>
	[SerializeField]
	private float dragThresholdCM = 0.5f;

    void Awake() 
    {
		SetDragThreshold();
	}
	
	void SetDragThreshold()
	{
		// Screen.dpi is 0 when unknown; the EventSystem's own threshold then stays.
		if (eventSystem != null && Screen.dpi > 0)
		{
			// The cast truncates.
			eventSystem.pixelDragThreshold = (int)(dragThresholdCM * Screen.dpi / inchToCm);
		}
	}
	void Start()
	{
		_jewelText.text = BF_DataManager.Instance.playerData._jewel.ToString();
		_goldText.text 	= MyUtils.DoubleToString(BF_DataManager.Instance.playerData.gold);
		_coinText.text 	= BF_DataManager.Instance.playerData._coin.ToString();
		// The GameObject overload ignores its argument, so passing this object just fills the
		// planet and monster labels at start.
		RefreshMonterNum(gameObject);
		
		EventManager.SetCheckEverySecound();
		StartCoroutine (MenuCheck ());
	}
	void OnEnable()
	{
		// Each handler is removed in OnDisable through a new delegate of the same method. Delegate
		// equality compares target and method, so that removal matches the one added here.
		EventManager._onChangeMoney   += new EventManager.OnChangeMoney(RefreshGoldText);
		EventManager._onChangeJewel   += new EventManager.OnChangeJewel(RefreshJewelText);
		EventManager._onChangeCoin	  += new EventManager.OnChangeCoin (RefreshCoinText);
		EventManager.OnMonsterOn += new EventManager.MonsterOn (RefreshMonterNum);
	}
	void OnDisable()
	{
		EventManager._onChangeMoney   -= new EventManager.OnChangeMoney(RefreshGoldText);
		EventManager._onChangeJewel   -= new EventManager.OnChangeJewel(RefreshJewelText);
		EventManager._onChangeCoin	  -= new EventManager.OnChangeCoin (RefreshCoinText);
		EventManager.OnMonsterOn -= new EventManager.MonsterOn (RefreshMonterNum);
	}
	void RefreshMonterNum()
	{
		_currentPlanetText.text		= BF_DataManager.Instance.playerData._planetID.ToString();
		// The monster index is shown one-based out of a fixed 10. Example: _monsterID 4 shows "5 /
		// 10".
		_currentMonsterText.text	= (BF_DataManager.Instance.playerData._monsterID + 1).ToString() + " / 10";
	}
	
	void RefreshMonterNum(GameObject go)
	{
		_currentPlanetText.text		= BF_DataManager.Instance.playerData._planetID.ToString();
		_currentMonsterText.text	= (BF_DataManager.Instance.playerData._monsterID + 1).ToString() + " / 10";
	}
	
	/// <summary>
	/// The amount argument is ignored; the label shows the stored balance, and the "Change" trigger
	/// animates the background.
	/// </summary>
	void RefreshJewelText(int amount)
	{
		_jewelBG.SetTrigger ("Change");
		_jewelText.text = BF_DataManager.Instance.playerData._jewel.ToString();
		Dradetix_SoundManager.instance.ClickItemSnd();
	}
	
	/// <summary>
	/// Gold is a double, so MyUtils.DoubleToString formats it; unlike jewels and coins, no sound
	/// plays.
	/// </summary>
	void RefreshGoldText(double amount)
	{
		_goldBG.SetTrigger ("Change");
		_goldText.text 	= MyUtils.DoubleToString(BF_DataManager.Instance.playerData.gold);
	}
	
	void RefreshCoinText(int amount)
	{
		_coinBG.SetTrigger ("Change");
		_coinText.text 	= BF_DataManager.Instance.playerData._coin.ToString();
		Dradetix_SoundManager.instance.ClickItemSnd();
	}
	void Update()
	{
		// GetKeyUp is true only on the release frame, so one press unwinds a single popup layer.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Onback();
		}
	}
	void ReStart()
	{
	}
	public void Quit()
	{
		// Local player data is saved before the application exits.
		BF_DataManager.Instance.SavePlayerLocalData();
		Application.Quit();
	}
	void Onback()
	{
		// Repeated back presses close the sub popup first, then the main popup, and with nothing
		// shown they open wnd.
		if(Dradetix_Popup.IsShow)
		{
			if(Dradetix_Popup.instance.isSub)
			{
				Dradetix_Popup.instance.HideSub();
			}
			else
			{
				Dradetix_Popup.instance.Hide();
			}
		}
		else
		{
			Dradetix_Popup.instance.Show(wnd);
		}
	}
	
	public void ActiveSkill_01()
	{
		// Lab slot 2 gives the duration, extended by effect 14's value cast to int, and the
		// cooldown. itemValue1 is divided by 100, so 150 becomes a 1.5 damage factor.
		int duration	= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[2].labID).duration + (int)BF_DataManager.Instance.playerData._EffectInfo[14].value;
		int coolTime	= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[2].labID).coolTime;
		float attackSpeed = BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[2].labID).attackSpeed;
		float damage  = (float)(BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[2].labID).itemValue1 * 0.01);
		
		StartCoroutine (player.ActiveIncAttack(duration ,damage));


		// Find returns null when no active object has this name, and the GetComponent call below
		// would then throw.
		GameObject skillBtn 	= GameObject.Find("SkillBtnMoney02");	
		Dradetix_SkillBtnMoney skill = skillBtn.GetComponent<Dradetix_SkillBtnMoney>();

		skill.UseSkill(duration,coolTime);

		
	}
	public void ActiveSkill_02()
	{
		// Slot 3's duration adds the values of both effect 14 and effect 13. Its itemValue1 is
		// stored as _autoDamage before DronAttackStart fires, so anything reacting to that event
		// already sees the new value.
		int duration		= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[3].labID).duration + (int)BF_DataManager.Instance.playerData._EffectInfo[14].value + (int)BF_DataManager.Instance.playerData._EffectInfo[13].value;
		int coolTime		= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[3].labID).coolTime;
		float attackSpeed 	= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[3].labID).attackSpeed;
		BF_DataManager.Instance.playerData._autoDamage  	= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[3].labID).itemValue1;

		EventManager.DronAttackStart();
		
		StartCoroutine (player.ActiveDron(duration,attackSpeed ));

		
		GameObject skillBtn 	= GameObject.Find("SkillBtnMoney01");	
		Dradetix_SkillBtnMoney skill = skillBtn.GetComponent<Dradetix_SkillBtnMoney>();
		
		skill.UseSkill(duration,coolTime);
	
	}
	public void ActiveSkill_03()
	{
		// Slot 4's duration takes no effect bonuses. AttackAtOnece gets the constant 2 followed by
		// itemValue3 and itemValue1, in that order.
		int duration	= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[4].labID).duration;
		int coolTime	= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[4].labID).coolTime;
		int value1		= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[4].labID).itemValue3;
		int value2		= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[4].labID).itemValue1;
		
		
		StartCoroutine (player.AttackAtOnece(2,value1,value2));


		GameObject skillBtn 	= GameObject.Find("SkillBtnMoney03");	
		Dradetix_SkillBtnMoney skill = skillBtn.GetComponent<Dradetix_SkillBtnMoney>();
		
		skill.UseSkill(duration,coolTime);
	}
	public void ActiveSkill_04()
	{
		// No duration or cooldown applies here; the increase holds until DctiveSkill_04 calls
		// DeActiveIncAllDemage. Example: itemValue1 20 gives 0.2.
		float demage  = (float)(BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[5].labID).itemValue1 * 0.01);	
		player.StartIncAllDeamge(demage);

	}
	public void DctiveSkill_04()
	{
		player.DeActiveIncAllDemage();
	}
	/// <summary>
	/// Ad result callback: only a Finished result grants the auto-click skill, so a skipped or
	/// failed video gives nothing.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished) 
		{
			int duration		= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[6].labID).duration + (int)BF_DataManager.Instance.playerData._EffectInfo[12].value + (int)BF_DataManager.Instance.playerData._EffectInfo[14].value;
			// The click speed is the ship enchant's upGradEft1 times one minus effect 4. Example:
			// 0.5 with effect 4 at 0.2 gives 0.4.
			float speed			= BF_Table.Instance.GetTblEnchant(BF_DataManager.Instance.playerData._btShipID).upGradEft1 * (1-BF_DataManager.Instance.playerData._EffectInfo[4].value);
			int coolTime		= BF_Table.Instance.GetTblLab(BF_DataManager.Instance.playerData._LabInfo[6].labID).coolTime;
			StartCoroutine (player.ActiveAutoClick(duration , speed));


			GameObject skillBtn 			= GameObject.Find("Skill05");	
			Dradetix_SkillBtnAD skill 	= skillBtn.GetComponent<Dradetix_SkillBtnAD>();
			
			// A Skill05 object without Dradetix_SkillBtnAD is tolerated, though the effect has
			// already started.
			if(skill != null)
			{
				skill.UseSkill(duration,coolTime);
			}

		} 
	}
	public void ActiveSkill_05()
	{
		// With no network reachable, no ad is requested; the message popup is set to string 3041
		// and shown instead.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			_msgPop.GetComponent<G2_MessagePop>()._msgStrindID = 3041;
			Dradetix_Popup.instance.Show(_msgPop);
		}
		else
		{	
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}
	/// <summary>
	/// This overload skips the ad and the lab table, takes speed and duration from the caller and
	/// puts no button on cooldown.
	/// </summary>
	public void ActiveSkill_05(float speed ,float duration)
	{
		StartCoroutine (player.ActiveAutoClick2(duration , speed));
	}
	/// <summary>
	/// The loop runs for the life of the component. The event fires before each wait, so listeners
	/// update once per second in scaled time and stop while Time.timeScale is 0.
	/// </summary>
	public IEnumerator MenuCheck()
	{
		while (true) 
		{
			EventManager.SetCheckEverySecound();
			ExploratonTimeCheck();
			yield return new WaitForSeconds (1.0f);
		}
	}

	void ExploratonTimeCheck()
	{
		// Only the first seven exploration entries count down, one unit per call, and they stop at
		// zero instead of going negative.
		for (int i = 0; i < 7; i++) 
		{
			if(BF_DataManager.Instance.playerData._ExplorationInfo[i].time > 0)
			{
				BF_DataManager.Instance.playerData._ExplorationInfo[i].time--;
			}
		}
	}
	public void ResetData()
	{
		BF_DataManager.Instance.ClearPlayerLocalData();
	}

	public void purchasetest()
	{
		// Item 801 is used directly through ItemManager.
		ItemManager.ItemUse(801);
	}
}
