/*
 * Drives one skill button. Start shows "OFF" and hides the lock image when the player's data marks
 * the skill unlocked. UseSkill starts a coroutine that keeps the button disabled and counts down
 * once per second, updating a radial fill and an mm:ss label. When the countdown ends, the button
 * and label return to their idle state.
 */
using UnityEngine;
using EVVONEX;
using System.Collections;
using UnityEngine.Advertisements;

public class Dradetix_SkillBtnAD : MonoBehaviour
{
    public UnityEngine.UI.Image _durationIcon;
    public UnityEngine.UI.Button _skilIBtn;
    public GameObject _skillOnImage;
    public GameObject _lockImage;
    public GameObject _MoneyIcon;
    public UnityEngine.UI.Text _text;
    public int _SkillID;


    public float _duration;
    float timer;
    int minutes;
    int seconds;

    // Use this for initialization
    void Start()
    {
        RefreshTxT();

        if (BF_Singleton<BF_DataManager>.Instance.playerData._SkillInfo[_SkillID].isUnlock)
        {
            _lockImage.SetActive(false);
        }

    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void Refresh(int cash)
    {
    }

    void RefreshTxT()
    {

        _text.text = "OFF";

        
    }

    IEnumerator Duration()
    {
        _skillOnImage.SetActive(true);
        _skilIBtn.interactable = false;
        _durationIcon.fillAmount = 1.0f;

        // With _duration 90, each tick removes 1/90 of the fill. The first tick shows 01:30 and
        // the last 00:01, for 90 ticks in all. With _duration 0 the loop never runs and the button
        // is re-enabled at once.
        float subFillAmount = (1.0f / _duration);
        while (_duration > timer)
        {
            _durationIcon.fillAmount -= subFillAmount;

            minutes = (int)((_duration - timer) / 60);
            seconds = (int)((_duration - timer) % 60);

            _text.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            timer++;
            yield return new WaitForSeconds(1f);
        }
        // timer is reset so the next UseSkill begins from zero.
        timer = 0;

        _skilIBtn.interactable = true;
        _skillOnImage.SetActive(false);

        RefreshMoney();

    }


    void RefreshMoney()
    {
        RefreshTxT();
    }
    public void UseSkill(int duration, int cooltime)
    {
        // timer and _duration are shared with the coroutine and must be set before it starts.
        timer = 0;
        _duration = duration;
        StartCoroutine(Duration());
    }
 
}
