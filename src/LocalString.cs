/*
 * Shows localized text: when the object is enabled and the tables are complete, each listed Text
 * gets the string for its _stringID in the saved language. If the tables are not complete, the
 * texts keep their current content until the next enable.
 */
using UnityEngine;
using UnityEngine.UI;
using EVVONEX;
using System.Collections.Generic;

[System.Serializable]
public class LocalData
{
    public int _stringID;    
    public Text _text;
}

public class LocalString : MonoBehaviour
{
    private int _lang = 0;
    public List<LocalData> locasDatas = new List<LocalData>();

    private void OnEnable()
    {
        if (BF_Table.Instance.IsTableComplete())
        {
            Refresh();
        }
    }

    void Refresh()
    {
        int count = locasDatas.Count;
        _lang = BF_App.Instance.LoadLanguage();

        for (int i = 0; i < count; i++)
        {
            string langStr = BF_Table.Instance.GetTblStringCommon(locasDatas[i]._stringID).language[_lang].str;

            // A null string leaves that Text unchanged.
            if (langStr != null)
            {
                locasDatas[i]._text.text = langStr;
            }
        }
    }
}
