/*
 * Shows the battleship enchant panel and performs the upgrade. ReFresh reads playerData._btShipID
 * as the current enchant row and fills both columns. When a next row exists it shows that row with
 * its price and sets the button through ButtonLogic; at the last row it disables the button. A
 * click opens the cut scene popup. LevelUp then moves _btShipID to the next row, deducts the
 * price, raises the matching currency event, redraws the panel and raises SetOnEnchatComplete.
 */
using EVVONEX;
using UnityEngine;
using UnityEngine.UI;

public class G2_Enchant : MonoBehaviour
{
    [Header("[Current]")]
    public Text _CurentText;
    public Text _CurentLevelText;
    public Text _CurentNameText;
    public Text _CurentParam1Text;
    public Text _CurentParam2Text;
    public Image _CurrentMoneyIcon;
    public Text _CurrentMoney;
    public Image _CurrentBTShip;

    [Header("[Next]")]
    public Text _NextText;
    public Text _NextLevelText;
    public Text _NextNameText;
    public Text _NextParam1Text;
    public Text _NextParam2Text;
    public Image _NextMoneyIcon;
    public Text _ReqMoney;
    public GameObject _btn;
    public Image _NextBTShip;

    [Header("[PopUp]")]
    public GameObject _PreViewPop;
    public GameObject _CutScenePop;

    /// <summary>
    /// Row IDs of the current and next enchant rows; nextTblID 0 marks the last row. The UI shows
    /// these IDs directly as level numbers, so row 4 reads Level 4.
    /// </summary>
    int curTblID;
    int nextTblID;
    /// <summary>
    /// The current row's priceType, read as a Currency value for both the icon and the deduction.
    /// </summary>
    int reqItemID;
    int _lang;
    double _curCoin;
    int _reqCoin;

    Button btn;

    private void Awake()
    {
        btn = _btn.gameObject.GetComponent<Button>();
        btn.onClick.AddListener(CutScene);
    }

    private void OnEnable()
    {
        _lang = BF_Singleton_MonoBehaviour<BF_App>.Instance.LoadLanguage();

        ReFresh();
    }

    void ReFresh()
    {
        curTblID = BF_Singleton<BF_DataManager>.Instance.playerData._btShipID;
        nextTblID = BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).nextID;
        reqItemID = BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).priceType;

        // The balance in the tier's own currency.
        _curCoin = BF_Singleton<BF_DataManager>.Instance.playerData.Balance(reqItemID);
        _reqCoin = BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).reqNum;


        _CurentLevelText.text = "Level " + curTblID;
        // The icon and the amount shown follow the tier's priceType.
        _CurrentMoneyIcon.sprite = Dradetix_Resource.GetSprite(GetCurrencyIcon((Currency)BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).priceType));
        _CurrentMoney.text = _curCoin.ToString();
        _CurentText.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(3011).language[_lang].str;
        _CurentNameText.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).stringID_Name).language[_lang].str;
        _CurentParam1Text.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).stringID_Desc).language[_lang].str;
        // String row 3013 followed by upGradEft2 in green with a percent sign, so 15 reads 15 %.
        _CurentParam2Text.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(3013).language[_lang].str + "<color=#bfff00>" + BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).upGradEft2.ToString() + " %</color>";

        _CurrentBTShip.sprite = Dradetix_Resource.GetSprite(BF_Singleton<BF_Table>.Instance.GetTblResource(BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).resourceID).resource);

        if (nextTblID != 0)
        {
            _NextLevelText.text = "Level " + nextTblID;
            _NextText.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(3012).language[_lang].str;
            _NextNameText.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(BF_Singleton<BF_Table>.Instance.GetTblEnchant(nextTblID).stringID_Name).language[_lang].str;
            _NextParam1Text.text =
                BF_Singleton<BF_Table>.Instance.GetTblStringCommon(BF_Singleton<BF_Table>.Instance.GetTblEnchant(nextTblID).stringID_Desc).language[_lang].str;
            _NextParam2Text.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(3013).language[_lang].str + "<color=#bfff00>" + BF_Singleton<BF_Table>.Instance.GetTblEnchant(nextTblID).upGradEft2.ToString() + " %</color>";
            // The price belongs to the current row, so the next column's icon and amount use
            // curTblID's priceType and reqNum.
            _NextMoneyIcon.sprite = Dradetix_Resource.GetSprite(GetCurrencyIcon((Currency)BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).priceType));
            _ReqMoney.text = _reqCoin.ToString();
            _NextBTShip.sprite = Dradetix_Resource.GetSprite(BF_Singleton<BF_Table>.Instance.GetTblResource(BF_Singleton<BF_Table>.Instance.GetTblEnchant(nextTblID).resourceID).resource);

            ButtonLogic();
        }
        else
        {
            // At the last row every next field gets a placeholder and the button is disabled
            // without calling ButtonLogic.
            _NextLevelText.text = "Max";
            _NextText.text = "--";
            _NextNameText.text = "--";
            _NextParam1Text.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(3014).language[_lang].str + "--";
            _NextParam2Text.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(3013).language[_lang].str + "--";
            _NextMoneyIcon.sprite = Dradetix_Resource.GetSprite(GetCurrencyIcon((Currency)BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).priceType));
            _ReqMoney.text = "--";
            _NextBTShip.sprite = Dradetix_Resource.GetSprite("bs_00");
            btn.interactable = false;
        }
    }

    void ButtonLogic()
    {
        // Affordability is checked against the balance in the tier's currency; reqNum 100 with
        // 100 coins enables the button.
        if (_curCoin >= _reqCoin)
        {

            btn.interactable = true;

        }
        else
        {
            btn.interactable = false;
        }
    }

    /// <summary>
    /// Maps the three handled currencies to sprite names; any other value returns null.
    /// </summary>
    string GetCurrencyIcon(Currency type)
    {
        string icon = null;

        switch (type)
        {
            case Currency.ByGlod:
                icon = "Icon_Gold";
                break;
            case Currency.ByJewel:
                icon = "Icon_Cash";
                break;
            case Currency.ByCoin:
                icon = "Icon_Redgem";
                break;
        }

        return icon;
    }

    void CutScene()
    {
        // The cut scene popup is shown before LevelUp changes _btShipID. G2_EnchantCutScene reads
        // that ID when it is enabled, shows the ship being left, then shows its nextID.
        Dradetix_Popup.instance.ShowSub(_CutScenePop);

        LevelUp();
    }

    /// <summary>
    /// No balance check is made here; affordability is enforced only through the button state that
    /// ButtonLogic sets.
    /// </summary>
    void LevelUp()
    {
        BF_Singleton<BF_DataManager>.Instance.playerData._btShipID = nextTblID;
        
        // curTblID still holds the row being left until ReFresh runs, so the price is charged in
        // that row's currency. A gold row with reqNum 500 takes 500 gold and raises ChangeMoney.
        switch ((Currency)BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).priceType)
        {
            case Currency.ByGlod:
                BF_Singleton<BF_DataManager>.Instance.playerData.gold -= _reqCoin;
                EventManager.ChangeMoney(BF_Singleton<BF_DataManager>.Instance.playerData.gold);
                break;

            case Currency.ByJewel:
                BF_Singleton<BF_DataManager>.Instance.playerData._jewel -= _reqCoin;
                EventManager.ChangeJewel(BF_Singleton<BF_DataManager>.Instance.playerData._jewel);
                break;

            case Currency.ByCoin:
                BF_Singleton<BF_DataManager>.Instance.playerData._coin -= _reqCoin;
                EventManager.ChangeCoin(BF_Singleton<BF_DataManager>.Instance.playerData._coin);
                break;
        }

        // ReFresh reloads curTblID from the new _btShipID, so the panel then shows the new row and
        // the one after it.
        ReFresh();

        EventManager.SetOnEnchatComplete();
    }
}
