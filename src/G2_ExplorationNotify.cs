/*
 * Keeps a notification marker in step with exploration and collection state. When play data loads,
 * it subtracts the time since the app last quit from the seven exploration timers and the first
 * two drone buff timers. Then, on each OnCheckEverySecound event, it counts unlocked exploration
 * rows that are ready and collection slots that have reached their target. It shows Notify if
 * either count is above zero.
 */
using System;
using EVVONEX;
using UnityEngine;

public class G2_ExplorationNotify : MonoBehaviour
{
    public GameObject Notify;

    /// <summary>
    /// Both counts are reset and recounted on every Check.
    /// </summary>
    public int _numExploration;
    public int _numCollect;

    int _curTblID;
    int _current;
    int _Target;

    double _curTime;

    bool _islock;

    private void OnEnable()
    {
        EventManager.OnCheckEverySecound += Check;
        EventManager.OnPlaydataLoaded += SpendTimeCheck;
    }

    private void OnDisable()
    {
        EventManager.OnCheckEverySecound -= Check;
        EventManager.OnPlaydataLoaded -= SpendTimeCheck;
    }

    void SpendTimeCheck()
    {
        // Elapsed time is measured with UnbiasedTime against BF_App._quitTime. A negative span,
        // such as a clock set back, is treated as no time passed.
        DateTime quitTime = UnbiasedTime.Instance.Now();

        TimeSpan span = quitTime - BF_Singleton_MonoBehaviour<BF_App>.Instance._quitTime;

        double spendTimeSec = span.TotalSeconds;

        if(spendTimeSec > 0)
        {
            SpendTimeProc(spendTimeSec);
        }
        else
        {
            SpendTimeProc(0);
        }
    }

    void SpendTimeProc(double spendTimeSec)
    {
        #region exploration spend time
        for (int i = 0; i < 7; i++)
        {
            if (BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[i].time > 0)
            {

                // Each timer is reduced by the elapsed time and clamped at zero. With 300 left,
                // 120 elapsed gives 180 and 500 elapsed gives 0; timers already at or below zero
                // stay as they are.
                if (spendTimeSec > BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[i].time)
                {
                    BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[i].time = 0;
                }
                else
                {
                    BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[i].time = BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[i].time - spendTimeSec;
                }
            }
        }
		#endregion

		#region drone buff spend time
		// Only the first two buff slots are advanced.
		for (int i = 0; i < 2; i++)
		{
			if (BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[i].time > 0)
			{

				if (spendTimeSec > BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[i].time)
				{
					BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[i].time = 0;
				}
				else
				{
					BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[i].time = BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[i].time - spendTimeSec;
				}
			}
		}
		#endregion
	}

	void Check()
    {
        _numExploration = 0;
        _numCollect = 0;

        for (int i = 0; i < 7; i++)
        {
            _curTime = BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[i].time;
            _curTblID = BF_Singleton<BF_DataManager>.Instance.playerData._ExplorationInfo[i].ExpID;
            // A row stays locked until the player's planet reaches its unlock level, as G2_Exploration.UnLockExp compares them.
            _islock = BF_Singleton<BF_DataManager>.Instance.playerData._planetID < BF_Singleton<BF_Table>.Instance.GetTblExp(_curTblID).unLockLevel;

            // Ready means an unlocked row whose timer is at or below zero, as G2_Exploration counts it; a new save starts at -1.
            if (_curTime <= 0 && !_islock)
            {
                _numExploration++;
            }
        }

        // All 14 collection slots are checked, and a slot counts once currentValue reaches its
        // row's targetValue, so 10 of 10 counts.
        for(int i = 0; i<14; i++)
        {
            _curTblID = BF_Singleton<BF_DataManager>.Instance.playerData._CollectionInfo[i].collectionID;
            _current = BF_Singleton<BF_DataManager>.Instance.playerData._CollectionInfo[i].currentValue;
            _Target = BF_Singleton<BF_Table>.Instance.GetTblCollection(_curTblID).targetValue;

            if (_current >= _Target)
            {
                _numCollect++;
            }
        }

        NotifiyEnable();
    }

    void NotifiyEnable()
    {
        if(_numExploration>0 || _numCollect>0)
        {
            Notify.SetActive(true);
        }
        else if (_numExploration == 0 && _numCollect == 0)
        {
            // Neither count can be negative, so reaching here means both are zero and the marker
            // is hidden.
            Notify.SetActive(false);
        }
    }
}
