/*
 * Fills a collection upgrade popup for the player collection slot given by _collectionID, and lets
 * the player move that slot to its next table row. OnEnable reads the slot's current row and
 * progress. SetCurrentText and SetNextText then build the current and next bonus lines in the
 * shared _sb, and LevelUpCheck sets the button state. A click shows the particle object for 1.5
 * seconds, sends LevelUp with the slot index to _gameObject and closes the sub popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using EVVONEX;
using UnityEngine;
using UnityEngine.UI;

public class G2_CollectionPreview : MonoBehaviour
{
    public Text _title;
    public Image _icon;
    public Image _imageArrow;
    public Text _currentText;
    public Text _nextString;

    public Button _btnLevelUp;
    public int _collectionID;
    public GameObject _gameObject;
    public GameObject _paticle;

    /// <summary>
    /// Table row the slot is on now, and its nextID; a nextID of 0 marks the last row.
    /// </summary>
    private int _curTblID;
    private int _nextTblID;
    /// <summary>
    /// _current is the slot's progress from player data and _Target is the row's targetValue;
    /// LevelUpCheck compares the two.
    /// </summary>
    private int _current;
    private int _Target;
    private int _lang;

    /// <summary>
    /// Shared by SetCurrentText, SetTitle and SetNextText. Each text builder clears it before
    /// writing, so the two builders must not interleave.
    /// </summary>
    StringBuilder _sb = new StringBuilder(String.Empty);

    void Awake()
    {
        _btnLevelUp = _btnLevelUp.gameObject.GetComponent<Button>();
        _btnLevelUp.onClick.AddListener(LevelUp);
    }

    private void OnEnable()
    {
        // This language index picks the entry in each string row's language array for every label
        // written here.
        _lang = BF_Singleton_MonoBehaviour<BF_App>.Instance.LoadLanguage();

        _curTblID = BF_Singleton<BF_DataManager>.Instance.playerData._CollectionInfo[_collectionID].collectionID;
        _nextTblID = BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).nextID;
        _current = BF_Singleton<BF_DataManager>.Instance.playerData._CollectionInfo[_collectionID].currentValue;
        _Target = BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).targetValue;

        _title.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).stringID_Name).language[_lang].str;

        _icon.sprite = Dradetix_Resource.GetSprite(BF_Singleton<BF_Table>.Instance.GetTblResource(BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).resource).resource);

        SetCurrentText();
        SetNextText();

        LevelUpCheck();
    }

    public void LevelUp()
    {
        StartCoroutine(WaitSec(1.5f));
    }

    /// <summary>
    /// Shows the particle object for sec seconds, then asks _gameObject to apply the level up
    /// through SendMessage, so the target needs a LevelUp method that takes the int slot index.
    /// Finally it hides the sub popup.
    /// </summary>
    IEnumerator WaitSec(float sec)
    {
        _paticle.SetActive(true);

        yield return new WaitForSeconds(sec);

        _paticle.SetActive(false);

        _gameObject.SendMessage("LevelUp", _collectionID);

        Dradetix_Popup.instance.HideSub();
    }

    void LevelUpCheck()
    {
        // The button stays off until progress reaches the target and a next row exists. Progress 8
        // of 10 disables it, and so does 10 of 10 when nextID is 0.
        if (_current < _Target || _nextTblID == 0)
        {
            _btnLevelUp.interactable = false;
        }
        else
        {
            _btnLevelUp.interactable = true;
        }
    }

    void SetCurrentText()
    {
        int type1 = BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).type1;
        int type2 = BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).type2;

        _sb.Remove(0, _sb.Length);
        SetTitle(type1);

        // Slots 0 to 11 show value1 times 100 with a percent sign, so 0.25 reads 25%. Slots 12 and
        // above show the raw value followed by Sec, so 3 reads 3Sec.
        if (_collectionID < 12)
        {
            _sb.Append((BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).value1 * 100).ToString());
            _sb.Append("%");
        }
        else
        {
            _sb.Append(BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).value1.ToString());
            _sb.Append("Sec");
        }

        _sb.Append("</color>");
        _sb.Append(Environment.NewLine);

        SetTitle(type2);

        if (_collectionID < 12)
        {
            _sb.Append((BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).value2 * 100).ToString());
            _sb.Append("%");
        }
        else
        {
            _sb.Append(BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).value2.ToString());
            _sb.Append("Sec");
        }
        _sb.Append("</color>");
        _currentText.text = _sb.ToString();
    }

    void SetTitle(int type)
    {
        // The label comes from string row 3026 plus the bonus type, so type 2 reads row 3028. The
        // colour tag opened below is closed by each caller with </color>.
        _sb.Append(BF_Singleton<BF_Table>.Instance.GetTblStringCommon(3026 + type).language[_lang].str);
        _sb.Append(" : ");
        _sb.Append("<color=#ffa500ff>");
    }

    void SetNextText()
    {
        int type1 = BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).type1;
        int type2 = BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).type2;

        // At the last row both lines show MAX, still labelled with the current row's type1 and
        // type2.
        if (_nextTblID == 0)
        {
            _sb.Remove(0, _sb.Length);
            SetTitle(type1);
            _sb.Append("MAX");
            _sb.Append("</color>");
            _sb.Append(Environment.NewLine);
            SetTitle(type2);
            _sb.Append("MAX");
            _sb.Append("</color>");
            _nextString.text = _sb.ToString();
        }
        else
        {
            // The values come from the next row, but the labels use the current row's types.
            _sb.Remove(0, _sb.Length);
            SetTitle(type1);
            if (_collectionID < 12)
            {
                _sb.Append((BF_Singleton<BF_Table>.Instance.GetTblCollection(_nextTblID).value1 * 100).ToString());
                _sb.Append("%");
            }
            else
            {
                _sb.Append(BF_Singleton<BF_Table>.Instance.GetTblCollection(_nextTblID).value1.ToString());
                _sb.Append("Sec");
            }
            _sb.Append("</color>");
            _sb.Append(Environment.NewLine);
            SetTitle(type2);
            if (_collectionID < 12)
            {
                _sb.Append((BF_Singleton<BF_Table>.Instance.GetTblCollection(_nextTblID).value2 * 100).ToString());
                _sb.Append("%");
            }
            else
            {
                _sb.Append(BF_Singleton<BF_Table>.Instance.GetTblCollection(_nextTblID).value2.ToString());
                _sb.Append("Sec");
            }
            _sb.Append("</color>");
            _nextString.text = _sb.ToString();
        }
    }
}
