/*
 * Fills one mission row's UI from the player's mission slot _missionID, taking the target, icon,
 * title and reward from the mission table. ReFresh runs on enable and on each _onChangeCoin event
 * while enabled. Pressing the button uses the reward item, then Next moves the slot to the table's
 * nextID mission and refreshes again. _notify mirrors whether the button is clickable.
 */
using System.Collections.Generic;
using System.Text;
using EVVONEX;
using UnityEngine;
using UnityEngine.UI;


public class G2_Mission : MonoBehaviour
{

    public Image _Icon;
    public Text _Title;
    public Text _Desc;

    public Image _Progressbar;
    public Text _ProgreeText;

    public GameObject _btn;
    public Image _btnIcon;
    public Text _btnText;

    public int _notify;

    public int _missionID;

    private Button btn;

    private int curTblID;
    private int current;
    private int Target;
    private int itemID;
    private int _lang;

    private StringBuilder _sb = new StringBuilder(string.Empty);


    private void Awake()
    {
        btn = _btn.gameObject.GetComponent<Button>();
        btn.onClick.AddListener(getReward);
    }

    private void OnEnable()
    {
        EventManager._onChangeCoin += RefreshBtn;
        ReFresh();
    }

    private void OnDisable()
    {
        EventManager._onChangeCoin -= RefreshBtn;
    }

    private void RefreshBtn(int amount)
    {
        ReFresh();
    }

    void ReFresh()
    {
        _lang = BF_App.Instance.LoadLanguage();

        curTblID = BF_DataManager.Instance.playerData._missionInfo[_missionID].missionID;
        current = BF_DataManager.Instance.playerData._missionInfo[_missionID].currentValue;

        // The target comes from the mission table here, not from the targetValue stored in player
        // data.
        Target = BF_Table.Instance.GetTblMission(curTblID).targetValue;

        _Icon.sprite = Dradetix_Resource.GetSprite(BF_Table.Instance.GetTblResource(BF_Table.Instance.GetTblMission(curTblID).resource).resource);

        _Title.text = BF_Table.Instance.GetTblStringCommon(BF_Table.Instance.GetTblMission(curTblID).stringID_Name).language[_lang].str;

        // The float cast keeps the fraction, so current 3 and Target 10 fill the bar to 0.3 rather
        // than 0.
        _Progressbar.fillAmount = (float)current / Target;

        // Clears the reused builder so text such as 3/10 is rebuilt with no leftover characters.
        _sb.Remove(0, _sb.Length);
        _sb.Append(current);
        _sb.Append("/");
        _sb.Append(Target.ToString());

        _ProgreeText.text = _sb.ToString();
        

        itemID = BF_Table.Instance.GetTblMission(curTblID).rewardItem;

        _btnIcon.sprite = Dradetix_Resource.GetSprite(BF_Table.Instance.GetTblResource(BF_Table.Instance.GetTblItem(itemID).resourceID).resource);
        _btnText.text = BF_Table.Instance.GetTblItem(itemID).value1.ToString();

        if (current >= Target)
        {
            btn.interactable = true;
            _notify = 1;
        }
        else
        {
            btn.interactable = false;
            _notify = 0;
        }
    }

    void Next()
    {
        // Zero ends the chain; the row keeps its last mission and the button stays disabled.
        if (BF_Table.Instance.GetTblMission(curTblID).nextID != 0)
        {
            // Only the mission ID changes and currentValue is left as it was, so the next
            // mission's progress starts from the old count.
            BF_DataManager.Instance.playerData._missionInfo[_missionID].missionID = BF_Table.Instance.GetTblMission(curTblID).nextID;
            ReFresh();
        }
        else
        {
            btn.interactable = false;
        }
    }

    void getReward()
    {
        // itemID is the value cached by the last ReFresh, so the reward matches the mission on
        // screen.
        ItemManager.ItemUse(itemID);
        Next();
    }
}
