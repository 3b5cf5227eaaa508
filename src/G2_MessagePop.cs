using UnityEngine;
using UnityEngine.UI;
using EVVONEX;

public class G2_MessagePop : MonoBehaviour
{
    public int _msgStrindID;
    public Text _msgText;

    /// <summary>
    /// Shows string _msgStrindID in the player's language each time the popup opens.
    /// </summary>
    void OnEnable()
    {
        int lang = BF_App.Instance.LoadLanguage();
        _msgText.text = BF_Table.Instance.GetTblStringCommon(_msgStrindID).language[lang].str;
    }
}
