/*
 * Drives a skill button that costs jewels. UseSkill checks the jewel balance against the skill's
 * cost, deducts it and starts the Duration coroutine, which drains a fill icon and shows a mm:ss
 * countdown in 0.25 s steps. The timer field is shared state: it is non-zero only while a
 * countdown runs, and Refresh, UseSkill and Duration all test it. Jewel change events re-run
 * Refresh to enable or disable the button, and skill change events rewrite the cost text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using EVVONEX;
using System.Diagnostics;

public class Dradetix_SkillBtnMoney : MonoBehaviour {

    public Image _durationIcon;
    public Button _skilIBtn;
    public GameObject _skillOnImage;
    public GameObject _lockImage;
    public GameObject _MoneyIcon;
    public Text _text;
    public int _SkillID;

    public float _duration;
    float timer;

    int minutes;
    int seconds;
    bool _isJewelEmpty;
	// Use this for initialization
	void Start () {
        this.Refresh(BF_Singleton<BF_DataManager>.Instance.playerData._jewel);
        RefreshTxT();
        // The lock image stays up unless the player data marks this skill unlocked.
        if (BF_Singleton<EVVONEX.BF_DataManager>.Instance.playerData._SkillInfo[_SkillID].isUnlock)
            _lockImage.SetActive(false);
	}
    void OnEnable()
    {
        EventManager._onChangeJewel += this.Refresh;
        EventManager.OnSkillChange += RefreshTxT;
    }
    void OnDisable()
    {
        EventManager._onChangeJewel -= this.Refresh;
        EventManager.OnSkillChange -= RefreshTxT;
    }
    void Refresh(int jewel)
    {
        if (jewel >= BF_Singleton<BF_DataManager>.Instance.playerData._SkillInfo[_SkillID].reqMoney)
        {
            // The button stays off while the countdown runs (timer not 0, as UseSkill tests it).
            _skilIBtn.interactable = timer == 0f;
            _skillOnImage.SetActive(true);
            _isJewelEmpty = false;
        }
        else
        {
            _skilIBtn.interactable = false;
            _isJewelEmpty = true;
            // A running countdown (timer not 0) keeps the on image lit when jewels run short. The
            // coroutine clears it at the end.
            if (timer == 0f)
                _skillOnImage.SetActive(false);
            else
                 return;
        }
    }
    void RefreshTxT()
    {
        _text.text = BF_Singleton<BF_DataManager>.Instance.playerData._SkillInfo[_SkillID].reqMoney.ToString();
    }
    IEnumerator Duration()
    {
        Stopwatch sw = new Stopwatch();
        sw.Start();

        float gap = 0.25f;
        // Example: a 10 s duration gives 40 steps, each taking 0.025 off the fill and showing
        // 00:10 first and 00:00 last.
        int nTime = (int)(_duration / gap);
        int n = 0;
        float amount = gap / _duration;

        _skilIBtn.interactable = false;
        _skillOnImage.SetActive(true);

        _MoneyIcon.SetActive(false);

       _durationIcon.fillAmount = 1f;

        while (nTime > n) {
            _durationIcon.fillAmount -= amount;

            minutes = (int)((_duration - timer) / 60);
            seconds = (int)((_duration - timer) % 60);

            _text.text = string.Format("{0:00}:{1:00}", minutes, seconds);

            n++;
            timer += gap;
            
            yield return new WaitForSeconds(gap);
        }
        sw.Stop();
        
        // Clearing timer first lets the Refresh call below treat the button as idle again.
        timer = 0f;
        if(_isJewelEmpty)
            _skillOnImage.SetActive(false) ;
        Refresh(BF_Singleton<BF_DataManager>.Instance.playerData._jewel);
        // Brings back the money icon and replaces the countdown text with the cost.
        RefreshMoney();

    }
    void RefreshMoney()
    {
        _MoneyIcon.SetActive(true);
        RefreshTxT();
    }
    public void UseSkill(int duration, int cooltime)
    {
        if (BF_Singleton<BF_DataManager>.Instance.playerData._jewel >= BF_Singleton<BF_DataManager>.Instance.playerData._SkillInfo[_SkillID].reqMoney && timer ==0f)
        {
            timer = 0f;
            _duration = duration;

            BF_Singleton<BF_DataManager>.Instance.playerData._jewel -= BF_Singleton<EVVONEX.BF_DataManager>.Instance.playerData._SkillInfo[_SkillID].reqMoney;
            // StartCoroutine runs Duration up to its first yield, so timer is already 0.25 when
            // ChangeJewel fires and Refresh keeps the button off.
            StartCoroutine(Duration());
            EventManager.ChangeJewel(BF_Singleton<BF_DataManager>.Instance.playerData._jewel);
        }
        else
        {
            return;
        }
    }
}
