/*
 * Shows one buff's remaining time from player data and counts it down by one second on each
 * OnCheckEverySecound raise. At zero it hides its own object, which runs OnDisable and
 * unsubscribes it. After that it stays idle until something re-enables it, as G2_Buff_manager does
 * after a purchase.
 */
using UnityEngine;
using EVVONEX;
using System;

public class G2_Buff : MonoBehaviour {

    public int _buffID;





    public UnityEngine.UI.Text _remainingTimeText;
    void OnEnable()
    {

        EventManager.OnCheckEverySecound += Refresh;
    }
    void OnDisable()
    {

        EventManager.OnCheckEverySecound -= Refresh;
    }


    private void Refresh()
    {

        
        double time = BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[_buffID].time;

        if (time > 0)
        {
          
            this.transform.gameObject.SetActive(true);
            TimeSpan t = TimeSpan.FromSeconds(time);
            // Above an hour only whole hours show, days included: 25 hours shows as 25 hr.
            if (time > 3600)
            {
                _remainingTimeText.text = string.Format("{0:00} hr", (int)t.TotalHours);
            }
            else
            {
                // Up to an hour the label is mm:ss; 125 seconds shows as 02:05.
                _remainingTimeText.text = string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);
            }
          
            BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[_buffID].time-- ;
        }
        else
        {
            this.transform.gameObject.SetActive(false);
            // The buff's value is cleared once its time has run out.
            BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[_buffID].BuffValue = 0;
        }

    }
}
