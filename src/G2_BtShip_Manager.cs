using UnityEngine;
using EVVONEX;
public class G2_BtShip_Manager : MonoBehaviour
{
    public GameObject _BtShip;

    void Start()
    {

        LoadBtShip();
    }
    void OnEnable()
    {
        EventManager.OnEnchatComplete += Change;
    }
    void OnDisable()
    {
        EventManager.OnEnchatComplete -= Change;
    }
    void LoadBtShip()
    {
        int btShipID = BF_Singleton<BF_DataManager>.Instance.playerData._btShipID;
        int _resourceID = BF_Singleton<BF_Table>.Instance.GetTblEnchant(btShipID).resourceID;
        string prefabName = BF_Singleton<BF_Table>.Instance.GetTblResource(_resourceID).resource;
        GameObject effectPrefab = Dradetix_Prefeb.GetPrefeb(prefabName);
        // Passing true for worldPositionStays keeps the prefab's world pose instead of placing it
        // relative to this parent.
        _BtShip = Instantiate(effectPrefab, transform, true);

        // Raised after every load, including the first one in Start.
        EventManager.SetBtShipChangeDone();
    }

    void Change()
    {
        if (_BtShip!= null)
        {
            // Destroy takes effect at the end of the frame, so the old ship is hidden first: the
            // pivots looked up by name once the new one loads are the new ship's.
            _BtShip.SetActive(false);
            Destroy(_BtShip);
        }
        LoadBtShip();
    }



}
