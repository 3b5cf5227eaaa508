/*
 * Runs a skill button through two timed phases from Update: an active phase that drains the
 * duration icon, then a cooldown that drains the cool-time icon, each showing a mm:ss countdown.
 * UseSkill starts the cycle only when neither phase runs, and the button stays disabled until the
 * cooldown ends.
 */
using UnityEngine;
using UnityEngine.UI; //UI컴포넌트 접근을 위해

public class Dradetix_SkillButton : MonoBehaviour {

    public Image _coolTimeIcon;
    public Image _durationIcon;
    public Button _skillIcon;
    public Text _text;

    public float _duration;
    public float _coolTime = 4.0f;
    bool isCoolTime;
    bool isDuration;

    float timer;


    int minutes;
    int seconds;
    float leftTime;
	// Use this for initialization
	void Start () {
        isDuration = false;
        isCoolTime = false;
	}
	
	// Update is called once per frame
	void Update () {
        // timer counts down from 0 in negative seconds, so _duration + timer is the time left; the
        // fill drops by deltaTime/_duration and reaches 0 after about _duration seconds (a 5 s
        // duration drains 0.2 per second).
        if (isDuration)
        {
            _durationIcon.fillAmount -= Time.deltaTime / _duration;
            timer -= Time.deltaTime;

            // The time left is rounded up to whole seconds before it is split: 2.4 s left shows
            // 00:03, 59.97 s shows 01:00.
            leftTime = Mathf.CeilToInt(_duration + timer);
            minutes = (int)(leftTime / 60);
            seconds = (int)(leftTime % 60);

            _text.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            if (_durationIcon.fillAmount <= 0f)
            {
                // Resetting timer lets the cooldown count from its full length, and the cooldown
                // block below starts in this same frame.
                timer = 0;
                isDuration = false;
                isCoolTime = true;
                leftTime = _coolTime;
                _coolTimeIcon.fillAmount = 1f;
            }
            
        }
        if (isCoolTime)
        {
            _coolTimeIcon.fillAmount -= Time.deltaTime / _coolTime;
            timer -= Time.deltaTime;

            leftTime = Mathf.CeilToInt(_coolTime + timer);
            minutes = (int)(leftTime / 60);
            seconds = (int)(leftTime % 60);

            _text.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            if (_coolTimeIcon.fillAmount <= 0f)
            {
                isCoolTime = false;
                _text.GetComponent<Text>().enabled = false;
                _skillIcon.interactable = true;
            }
        }
	}

    public void UseSkill()
    {
        if (!isDuration && !isCoolTime)
        {
            timer = 0;
            isDuration = true;
            leftTime = _duration;
            _durationIcon.fillAmount = 1f;

            _text.GetComponent<Text>().enabled = true;
            _skillIcon.interactable = false;
        }
    }
    /// <summary>
    /// Sets both phase lengths, then starts the cycle only if idle; the new lengths stay set even
    /// when the start is refused.
    /// </summary>
    public void UseSkill(int duration, int cooltime)
    {
        _duration = duration;
        _coolTime = cooltime;
        UseSkill();
    }
}
