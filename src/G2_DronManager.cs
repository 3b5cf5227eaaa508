/*
 * Builds the drone model chosen by lab slot 3 as a child of this object and swaps it on
 * OnDronChange. The lab row's itemValue3 names a resource row, and that row's resource string
 * selects the prefab. The drone is shown only when skill slot 1 is unlocked, and SetDronChangeDone
 * is raised after each load.
 */
using EVVONEX;
using UnityEngine;

public class G2_DronManager : MonoBehaviour
{
    public GameObject _Dron;

    void Start()
    {
        LoadDron();
    }

    private void OnEnable()
    {
        EventManager.OnDronChange += Change;
        EventManager.OnUnLockSkill += Unlock;
    }

    private void OnDisable()
    {
        EventManager.OnDronChange -= Change;
        EventManager.OnUnLockSkill -= Unlock;
    }

    void Unlock()
    {
        if(BF_Singleton<BF_DataManager>.Instance.playerData._SkillInfo[1].isUnlock)
        {
            _Dron.SetActive(true);
        }
    }

    void LoadDron()
    {
        int tblID = BF_Singleton<BF_DataManager>.Instance.playerData._LabInfo[3].labID;
        int dataID = BF_Singleton<BF_Table>.Instance.GetTblLab(tblID).itemValue3;

        string modelName = BF_Singleton<BF_Table>.Instance.GetTblResource(dataID).resource;
        GameObject dronPrefeb = Dradetix_Prefeb.GetPrefeb(modelName);

        _Dron = Instantiate(dronPrefeb, transform, true);

        if (BF_Singleton<BF_DataManager>.Instance.playerData._SkillInfo[1].isUnlock)
        {
            _Dron.SetActive(true);
        }
        else
        {
            _Dron.SetActive(false);
        }

        EventManager.SetDronChangeDone();
    }

    void Change()
    {
        if (_Dron != null)
        {
            // Destroy takes effect at the end of the frame, so the old and new drones both exist
            // until then.
            Destroy(_Dron);
        }

        LoadDron();
    }
}
