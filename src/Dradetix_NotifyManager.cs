using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//---------------------------------------------------------------------
// 알림: 아이콘과 글을 잠시 보여준다
//---------------------------------------------------------------------

public class Dradetix_NotifyManager : MonoBehaviour
{
    public static Dradetix_NotifyManager instance;

    // A row: an Image for the icon with a Text child.
    public GameObject _notifyPrefab;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows one row with the icon sprite and the text for time seconds, then removes it.
    /// </summary>
    public void Add(string icon, string text, float time, bool flag)
    {
        GameObject row = Instantiate(_notifyPrefab, transform, false);
        row.GetComponent<Image>().sprite = Dradetix_Resource.GetSprite(icon);
        row.transform.GetChild(0).GetComponent<Text>().text = text;
        row.SetActive(true);

        StartCoroutine(Remove(row, time));
    }

    IEnumerator Remove(GameObject row, float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(row);
    }
}
