/*
 * Drives an on/off toggle for one skill. Start sets the lock image and the off button from unlock
 * status, then Refresh runs at Start and on each jewel change. It shows the skill-on image and
 * enables the off button only when jewels cover the skill's reqMoney.
 */
using UnityEngine;
using EVVONEX;
using UnityEngine.UI;

public class G2_SkillDualAttack : MonoBehaviour
{
    public int _SkillID;
    public GameObject _lockImage;
    public GameObject _skillOnImage;
    public Button _skilIOnBtn;
    public Button _skilIOffBtn;

    void Start()
    {
        if (BF_DataManager.Instance.playerData._SkillInfo[_SkillID].isUnlock) 
        {
            _lockImage.SetActive(false);
            _skilIOffBtn.interactable = true;
        }
        else {
            _skilIOffBtn.interactable = false;
        }

        Refresh(BF_DataManager.Instance.playerData._jewel);
    }

    private void OnEnable()
    {
        EventManager._onChangeJewel += Refresh;
    }

    private void OnDisable()
    {
        EventManager._onChangeJewel -= Refresh;
    }
    
    public void Off()
    {
        _skilIOffBtn.transform.gameObject.SetActive(true);
        _skilIOnBtn.transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Switches to the on button only when jewels meet reqMoney; otherwise the call does nothing.
    /// </summary>
    public void On()
    {
        if (BF_DataManager.Instance.playerData._jewel >= BF_DataManager.Instance.playerData._SkillInfo[_SkillID].reqMoney)
        {
            _skilIOffBtn.transform.gameObject.SetActive(false);
            _skilIOnBtn.transform.gameObject.SetActive(true);
        }
    }

    void Refresh(int jewel)
    {
        // With reqMoney 50, a jewel count of 49 shows the off button, makes it non-interactable
        // and hides the on button, undoing any active toggle.
        if (jewel >= BF_DataManager.Instance.playerData._SkillInfo[_SkillID].reqMoney)
        {
            // A locked skill stays off, as Start leaves it.
            _skilIOffBtn.interactable = BF_DataManager.Instance.playerData._SkillInfo[_SkillID].isUnlock;
            _skillOnImage.SetActive(true);
            
        }
        else
        {
            _skilIOffBtn.transform.gameObject.SetActive(true);
            _skilIOffBtn.interactable = false;
            _skillOnImage.SetActive(false);
            _skilIOnBtn.transform.gameObject.SetActive(false);
        }
    }
}
