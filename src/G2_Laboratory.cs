using EVVONEX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One lab row: each tbl_lab row is one level and nextID the next one. Gold buys the next level;
/// a lab linked to a skill first needs that skill, which its lock overlay sells once the player
/// reaches the skill's planet and can pay its price.
/// </summary>
public class G2_Laboratory : MonoBehaviour
{
    public Image _Icon;
    public Text _Title;
    public Text _Level;
    public Text _Desc;
    public Text _Price;

    public GameObject _btn;
    public int _LabID;

    public GameObject _LockbtnObj;
    public Text _LockbtnTitle;
    public Text _LockbtnText;

    public GameObject _labPreViewPop;

    Button btn;
    Button Lockbtn;

    int _lang;

    private void Awake()
    {
        btn = _btn.gameObject.GetComponent<Button>();
        btn.onClick.AddListener(LevelUp);

        Lockbtn = _LockbtnObj.gameObject.GetComponent<Button>();
        Lockbtn.onClick.AddListener(UnLock);

        _Icon.gameObject.GetComponent<Button>().onClick.AddListener(PreView);
    }

    private void OnEnable()
    {
        EventManager._onChangeMoney += RefreshMoney;
        EventManager.OnUnLockSkill += ReFresh;

        ReFresh();
    }

    private void OnDisable()
    {
        EventManager._onChangeMoney -= RefreshMoney;
        EventManager.OnUnLockSkill -= ReFresh;
    }

    void RefreshMoney(double amount)
    {
        ReFresh();
    }

    void ReFresh()
    {
        _lang = BF_App.Instance.LoadLanguage();

        LaboratoryInfo info = BF_DataManager.Instance.playerData._LabInfo[_LabID];
        tbl_lab lab = BF_Table.Instance.GetTblLab(info.labID);

        _Icon.sprite = Dradetix_Resource.GetSprite(BF_Table.Instance.GetTblResource(lab.resource).resource);
        _Title.text = BF_Table.Instance.GetTblStringCommon(lab.stringID_Name).language[_lang].str;
        _Desc.text = BF_Table.Instance.GetTblStringCommon(lab.stringID_Desc).language[_lang].str;
        _Level.text = "Lv." + info.level;
        _Price.text = lab.nextID != 0 ? MyUtils.DoubleToString(info.reqGold) : "MAX";

        bool skillOpen = info.skillID < 0 || BF_DataManager.Instance.playerData._SkillInfo[info.skillID].isUnlock;
        btn.interactable = skillOpen && lab.nextID != 0 && BF_DataManager.Instance.playerData.gold >= info.reqGold;

        // The lock overlay stands over a skill lab until its skill is bought.
        _LockbtnObj.SetActive(!skillOpen);
        if (!skillOpen)
        {
            tbl_Skill skill = BF_Table.Instance.GetTblSkill(BF_DataManager.Instance.playerData._SkillInfo[info.skillID].skillNom);
            _LockbtnTitle.text = BF_Table.Instance.GetTblStringCommon(2885).language[_lang].str;
            _LockbtnText.text = skill.unLockLevel.ToString();
            PlayerData data = BF_DataManager.Instance.playerData;
            Lockbtn.interactable = data._planetID >= skill.unLockLevel && data.Balance(skill.priceType) >= skill.price;
        }
    }

    /// <summary>
    /// Pays the skill's price in its currency and unlocks it.
    /// </summary>
    void UnLock()
    {
        PlayerData data = BF_DataManager.Instance.playerData;
        int skillID = data._LabInfo[_LabID].skillID;
        tbl_Skill skill = BF_Table.Instance.GetTblSkill(data._SkillInfo[skillID].skillNom);

        switch ((Currency)skill.priceType)
        {
            case Currency.ByJewel:
                data._jewel -= skill.price;
                EventManager.ChangeJewel(data._jewel);
                break;
            case Currency.ByCoin:
                data._coin -= skill.price;
                EventManager.ChangeCoin(data._coin);
                break;
            default:
                data.gold -= skill.price;
                EventManager.ChangeMoney(data.gold);
                break;
        }

        // The unlock event redraws this row, as every open lab row listens to it.
        data._SkillInfo[skillID].isUnlock = true;
        EventManager.SetOnUnLockSkill();
    }

    void PreView()
    {
        _labPreViewPop.GetComponent<G2_LabPreView>()._labID = _LabID;
        _labPreViewPop.GetComponent<G2_LabPreView>()._gameObject = gameObject;
        Dradetix_Popup.instance.ShowSub(_labPreViewPop);
    }

    /// <summary>
    /// Pays the price, moves to the next row and applies it: damage for slot 1, the linked skill's
    /// jewel cost, a new drone model, and the linked mission's count.
    /// </summary>
    void LevelUp()
    {
        PlayerData data = BF_DataManager.Instance.playerData;
        LaboratoryInfo info = data._LabInfo[_LabID];
        tbl_lab before = BF_Table.Instance.GetTblLab(info.labID);
        if (before.nextID == 0)
            return;

        data.gold -= info.reqGold;

        tbl_lab lab = BF_Table.Instance.GetTblLab(before.nextID);
        info.labID = lab.index;
        info.level++;
        info.reqGold = lab.price;

        if (_LabID == 1)
        {
            data._manualDamage = lab.itemValue1;
            data._manualDamageNext = lab.nextID != 0 ? BF_Table.Instance.GetTblLab(lab.nextID).itemValue1 : lab.itemValue1;
        }

        if (info.skillID >= 0)
        {
            data._SkillInfo[info.skillID].reqMoney = lab.itemValue2;
            EventManager.SetSkillChange();
        }

        if (_LabID == 3 && lab.itemValue3 != before.itemValue3)
        {
            EventManager.SetDronChange();
        }

        if (info.missionListID >= 0)
        {
            data._missionInfo[info.missionListID].currentValue = info.level;
        }

        // The money event redraws this row.
        EventManager.ChangeMoney(data.gold);
    }
}
