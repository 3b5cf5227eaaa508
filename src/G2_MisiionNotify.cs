/*
 * On each OnCheckEverySecound event while enabled, counts how many of the first seven mission
 * slots have reached their stored target, and shows the Notify object when that count is above
 * zero.
 */
using EVVONEX;
using UnityEngine;

public class G2_MisiionNotify : MonoBehaviour
{
    public GameObject Notify;

    public int _num;
    private int _curTblID;
    private int _missionCurrent;
    private int _missionTarget;
    private void OnEnable()
    {
        EventManager.OnCheckEverySecound += Check;
    }
    private void OnDisable()
    {
        EventManager.OnCheckEverySecound -= Check;
    }
    private void Check()
    {
        _num = 0;
        // Reads player data slots 0 to 6, so _missionInfo must hold at least seven entries.
        for (int i = 0; i < 7; i++)
        {
            _curTblID = BF_DataManager.Instance.playerData._missionInfo[i].missionID;
            _missionCurrent = BF_DataManager.Instance.playerData._missionInfo[i].currentValue;
            _missionTarget = BF_DataManager.Instance.playerData._missionInfo[i].targetValue;

            if (_missionCurrent >= _missionTarget)
            {
                _num++;
            }
        }
        NotifiyEnable(_num);
    }

    void NotifiyEnable(int n)
    {
        // The count starts at zero and only grows, so one of these branches always runs.
        if (n > 0)
        {
            Notify.SetActive(true);
        }
        else if (n == 0)
        {
            Notify.SetActive(false);
        }
    }

}
