/*
 * Copies fifteen effect values from the shared player data into fifteen UI Text fields each time
 * the object is enabled, so the display matches the data at that moment but does not follow later
 * changes while it stays enabled.
 */
using UnityEngine;
using EVVONEX;
using UnityEngine.UI;

public class G2_ShowCollectionInfo : MonoBehaviour
{
    private void OnEnable()
    {
        // Entries 0 to 11 are scaled by 100 before formatting, so a stored value of 0.25 shows as
        // 25; _EffectInfo must hold at least 15 entries or the indexing throws.
        _value01.text = (BF_DataManager.Instance.playerData._EffectInfo[0].value * 100).ToString();
        _value02.text = (BF_DataManager.Instance.playerData._EffectInfo[1].value * 100).ToString();
        _value03.text = (BF_DataManager.Instance.playerData._EffectInfo[2].value * 100).ToString();
        _value04.text = (BF_DataManager.Instance.playerData._EffectInfo[3].value * 100).ToString();
        _value05.text = (BF_DataManager.Instance.playerData._EffectInfo[4].value * 100).ToString();
        _value06.text = (BF_DataManager.Instance.playerData._EffectInfo[5].value * 100).ToString();
        _value07.text = (BF_DataManager.Instance.playerData._EffectInfo[6].value * 100).ToString();
        _value08.text = (BF_DataManager.Instance.playerData._EffectInfo[7].value * 100).ToString();
        _value09.text = (BF_DataManager.Instance.playerData._EffectInfo[8].value * 100).ToString();
        _value10.text = (BF_DataManager.Instance.playerData._EffectInfo[9].value * 100).ToString();
        _value11.text = (BF_DataManager.Instance.playerData._EffectInfo[10].value * 100).ToString();
        _value12.text = (BF_DataManager.Instance.playerData._EffectInfo[11].value * 100).ToString();
        // Entries 12 to 14 are shown as stored, without scaling.
        _value13.text = BF_DataManager.Instance.playerData._EffectInfo[12].value.ToString();
        _value14.text = BF_DataManager.Instance.playerData._EffectInfo[13].value.ToString();
        _value15.text = BF_DataManager.Instance.playerData._EffectInfo[14].value.ToString();
    }

    /// <summary>
    /// Each field shows the _EffectInfo entry one below its number, so _value01 shows index 0.
    /// </summary>
    public Text _value01;
    public Text _value02;
    public Text _value03;
    public Text _value04;
    public Text _value05;
    public Text _value06;
    public Text _value07;
    public Text _value08;
    public Text _value09;
    public Text _value10;
    public Text _value11;
    public Text _value12;
    public Text _value13;
    public Text _value14;
    public Text _value15;
}
