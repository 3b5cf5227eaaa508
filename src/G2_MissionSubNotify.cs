/*
 * Mirrors a G2_MisiionNotify count onto a second badge, showing _missionSubNotify on each
 * OnCheckEverySecound event whenever that component's _num, as left by its last Check, is above
 * zero.
 */
using UnityEngine;

public class G2_MissionSubNotify : MonoBehaviour
{
    public G2_MisiionNotify _tabNotify;
    public GameObject _missionSubNotify;
    

    private void OnEnable()
    {
        EventManager.OnCheckEverySecound += Check;
    }
    private void OnDisable()
    {
        EventManager.OnCheckEverySecound -= Check;
    }

    void Check()
    {
        if (_tabNotify.GetComponent<G2_MisiionNotify>()._num > 0)
        {
            _missionSubNotify.SetActive(true);
        }
        else
        {
            _missionSubNotify.SetActive(false);
        }
    }
}
