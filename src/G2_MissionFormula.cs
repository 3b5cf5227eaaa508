/*
 * Fills a repeating mission row whose goal grows: progress and goal come from the player's mission
 * slot _missionID, while the icon, title, reward and limits come from the formula table. ReFresh
 * fills the UI on enable and after each Next, and does nothing while playerData is null. Claiming
 * uses the reward item. Next then raises the stored targetValue by repeatValue, or, once progress
 * reaches maxValue, moves the slot to the nextID entry and adds that entry's repeatValue.
 */
using System.Collections.Generic;
using System.Text;
using EVVONEX;
using UnityEngine;
using UnityEngine.UI;


public class G2_MissionFormula : MonoBehaviour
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

    private int _curTblID;
    private int _current;
    private int _target;
    private int _itemID;
    private int _lang;
    private int _max;

    private StringBuilder _sb = new StringBuilder(string.Empty);


    private void Awake()
    {
        btn = _btn.gameObject.GetComponent<Button>();
        btn.onClick.AddListener(getReward);
    }


    private void OnEnable()
    {
        ReFresh();
    }

    void ReFresh()
    {
        _lang = BF_App.Instance.LoadLanguage();

        if(BF_DataManager.Instance.playerData!=null)
        {
            _curTblID = BF_DataManager.Instance.playerData._missionInfo[_missionID].missionID;
            _current = BF_DataManager.Instance.playerData._missionInfo[_missionID].currentValue;
            // Unlike the plain mission row, the goal is read from player data because Next keeps
            // raising it.
            _target = BF_DataManager.Instance.playerData._missionInfo[_missionID].targetValue;
            _max = BF_Table.Instance.GetTblMissionFormula(_curTblID).maxValue;

            _Icon.sprite = Dradetix_Resource.GetSprite(BF_Table.Instance.GetTblResource(BF_Table.Instance.GetTblMissionFormula(_curTblID).resource).resource);

            _Title.text = BF_Table.Instance.GetTblStringCommon(BF_Table.Instance.GetTblMissionFormula(_curTblID).stringID_Name).language[_lang].str;

            // With _current 25 and _target 50, the bar fills to 0.5.
            _Progressbar.fillAmount = (float)_current / _target;

            _sb.Remove(0, _sb.Length);
            _sb.Append(_current);
            _sb.Append("/");
            _sb.Append(_target.ToString());

            _ProgreeText.text = _sb.ToString();

            _itemID = BF_Table.Instance.GetTblMissionFormula(_curTblID).rewardItem;

            _btnIcon.sprite = Dradetix_Resource.GetSprite(BF_Table.Instance.GetTblResource(BF_Table.Instance.GetTblItem(_itemID).resourceID).resource);
            _btnText.text = BF_Table.Instance.GetTblItem(_itemID).value1.ToString();

            if (_current >= _target)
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
        
    }

    void Next()
    {
        // Uses _current as cached by the last ReFresh, not a fresh read after the reward item was
        // used.
        if (_current >= _max)
        {
            if (BF_Table.Instance.GetTblMissionFormula(_curTblID).nextID != 0)
            {
                // With target 50, current 100, max 100 and a next entry whose repeatValue is 20,
                // the target becomes 70 and the slot switches to nextID.
                BF_DataManager.Instance.playerData._missionInfo[_missionID].targetValue += BF_Table.Instance.GetTblMissionFormula(BF_Table.Instance.GetTblMissionFormula(_curTblID).nextID).repeatValue ;
                BF_DataManager.Instance.playerData._missionInfo[_missionID].missionID = BF_Table.Instance.GetTblMissionFormula(_curTblID).nextID;
                ReFresh();
            }
            else
            {
                // Zero ends the chain; the row keeps its last entry and the button stays disabled.
                btn.interactable = false;
            }
        }
        else
        {
            // Below the limit the same entry repeats: a target of 50 with repeatValue 50 becomes
            // 100, and currentValue is not reset.
            BF_DataManager.Instance.playerData._missionInfo[_missionID].targetValue += BF_Table.Instance.GetTblMissionFormula(_curTblID).repeatValue;
            ReFresh();
        }       
    }

    void getReward()
    {
        ItemManager.ItemUse(_itemID);
        Next();
    }
}
