/*
 * Runs one exploration row, picked by _expID. ReFresh reads the row's current table ID and
 * cooldown from player data, fills its icon and text, and enables the start button only when the
 * cooldown is over. BtnTextRefresh runs on each OnCheckEverySecound event and shows the remaining
 * time as mm:ss. Starting passes the tier's reward item ID to G2_ExplorationResultManager, counts
 * mission slot 5, advances the row to its next tier and sets a new cooldown. A lock overlay's
 * button becomes clickable once _planetID reaches the tier's unlock level.
 */
using EVVONEX;
using UnityEngine;
using UnityEngine.UI;

public class G2_Exploration : MonoBehaviour
{
    public Image _Icon;
    public Text _Title;
    public Text _Desc;
    public Text _btnText;

    public GameObject _btn;
    public int _expID;

    public GameObject _LockbtnObj;
    public Text _LockbtnTitle;
    public Text _LockbtnText;

    Button btn;
    Button Lockbtn;

    int _curTblID;
    double _curMoney;
    int _maxLevel;
    int _lang;
    double _coolTime;

    G2_GameManager manager;

    private void Awake()
    {

        btn = _btn.gameObject.GetComponent<Button>();
        btn.onClick.AddListener(LevelUp);

        Lockbtn = _LockbtnObj.gameObject.GetComponent<Button>();
        Lockbtn.onClick.AddListener(UnLock);

        manager = FindObjectOfType<G2_GameManager>();
    }

    private void OnEnable()
    {
        _lang = BF_Singleton_MonoBehaviour<BF_App>.Instance.LoadLanguage();

        // ReFresh must run before UnLockExp, because UnLockExp reads the _curTblID set here.
        ReFresh();

        UnLockExp();

        EventManager.OnExploratopnLevelUp += UnLockCheck;
		EventManager.OnCheckEverySecound += BtnTextRefresh;
    }

    private void OnDisable()
    {
		EventManager.OnExploratopnLevelUp -= UnLockCheck;
		EventManager.OnCheckEverySecound -= BtnTextRefresh;
	}

    void UnLockCheck()
    {
        UnLockExp();
    }

    void ReFresh()
    {
        _curTblID = BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[_expID].ExpID;
        _maxLevel = BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).maxLevel;
        _curMoney = BF_Singleton<BF_DataManager>.Instance.playerData.gold;
        _coolTime = BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[_expID].time;

        _Icon.sprite = Dradetix_Resource.GetSprite(BF_Singleton<BF_Table>.Instance.GetTblResource(BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).resource).resource);

        _Title.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).stringID_Name).language[_lang].str;
        _Desc.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).stringID_Desc).language[_lang].str;
        _LockbtnTitle.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(2885).language[_lang].str;
        _LockbtnText.text = BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).unLockLevel.ToString();

        // While the row is cooling down only the button is disabled; BtnTextRefresh writes the
        // countdown label.
        if (_coolTime > 0)
        {
            btn.interactable = false;
        }
        else
        {
            _btnText.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(3025).language[_lang].str;
            btn.interactable = true;
        }
    }

    void UnLock()
    {
        // Clicking the lock button only hides the overlay; the interactable state set by UnLockExp
        // decides whether the click is possible.
        _LockbtnObj.active = false;
    }

    void BtnTextRefresh()
    {
        int coolMin;
        int coolSec;

        double curTime = BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[_expID].time;

        // With 125.7 seconds left this gives 2 minutes and 5 seconds, shown as 02:05.
        if (curTime > 0)
        {
            coolMin = (int)(curTime / 60f);
            coolSec = (int)(curTime % 60);

            _btnText.text = string.Format("{0:00}:{1:00}", coolMin, coolSec);

            btn.interactable = false;
        }
        else
        {
            // Once the timer reaches zero or below, ReFresh restores the start label and enables
            // the button. It then runs on every tick while the row is idle.
            ReFresh();
        }
    }

    public void UnLockExp()
    {
        int curRefLv = BF_Singleton<BF_DataManager>.Instance.playerData._planetID;

        int unLockLv = BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).unLockLevel;

        // Rows with unlock level 0 have their overlay hidden. Otherwise the lock button works once
        // _planetID reaches unLockLevel, so planet 5 opens a row that needs 5.
        if (unLockLv == 0)
        {
            _LockbtnObj.active = false;
        }

        if (curRefLv >= unLockLv)
        {
            Lockbtn.interactable = true;
        }
        else
        {
            Lockbtn.interactable = false;
        }
    }

    void LevelUp()
    {
        // The cooldown is read again from player data, so a click that comes before the next tick
        // still finds the row cooling down.
        _coolTime = BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[_expID].time;

        if (_coolTime > 0)
        {
            btn.interactable = false;
            return;
        }

        GameObject pop = GameObject.Find("Exploration_pop").transform.Find("ExplorationResultpop").gameObject;

        if (pop != null)
        {
            Dradetix_Popup.instance.ShowSub(pop);

            int itemID = BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).rewarditemID;

            G2_ExplorationResultManager.instance.useitem(itemID);
        }
        // Mission slot 5 gains one per start, whether or not the row advances to a next tier.
        BF_Singleton<BF_DataManager>.Instance.playerData._missionInfo[5].currentValue += 1;

        if (BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).nextID != 0)
        {
            BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[_expID].ExpID = BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).nextID;
            // Cooldown is taken from the tier just finished and shortened by effect slot 11
            // (DecExpTimeRate): coolTime 600 with value 0.2 gives 480 seconds.
            BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[_expID].time = BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).coolTime * (1 - BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[11].value);

            EventManager.SetExpLvUp();
        }
        else
        {
            // At the last tier the row keeps its ID and only restarts its cooldown, and no
            // level-up event is raised.
            BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[_expID].time = BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).coolTime * (1 - BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[11].value);
        }

        // Redrawn once the tier and the cooldown are set.
        ReFresh();
    }
}
