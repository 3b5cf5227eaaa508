/*
 * When a buff is bought, turns on the display for buff 0 and buff 1 if their time is positive. It
 * never turns them off; each G2_Buff hides itself at zero.
 */
using UnityEngine;
using EVVONEX;

public class G2_Buff_manager : MonoBehaviour
{

    public GameObject _buff1;
    public GameObject _buff2;
 
    void OnEnable()
    {

        EventManager.OnBuyBuff += Refresh;
    }
    void OnDisable()
    {

        EventManager.OnBuyBuff -= Refresh;
    }


    private void Refresh()
    {

        if (BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[0].time > 0)
        {

          
            _buff1.SetActive(true);
        }
        if (BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[1].time > 0)
        {
        
            _buff2.SetActive(true);
        }
    }
}
