/*
 * Plays the enchant cut scene. When enabled it shows the current battleship sprite on both the
 * sprite renderer and the image, and turns on _retexture. After a total wait of three seconds it
 * swaps the image to the next enchant row's sprite, and disabling hides _retexture again.
 */
using System.Collections;
using System.Collections.Generic;
using EVVONEX;
using UnityEngine;
using UnityEngine.UI;

public class G2_EnchantCutScene : MonoBehaviour
{
    public GameObject _retexture;
    public Image _CurrentBTShip;
    public Transform _CurrentBTShipSprite;

    int curTblID;
    int nextTblID;

    private void OnEnable()
    {
        curTblID = BF_Singleton<BF_DataManager>.Instance.playerData._btShipID;
        // Both IDs are read on enable, so the popup must be enabled before _btShipID advances for
        // nextTblID to name the target row.
        nextTblID = BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).nextID;

        _CurrentBTShipSprite.GetComponent<SpriteRenderer>().sprite = Dradetix_Resource.GetSprite(BF_Singleton<BF_Table>.Instance.GetTblResource(BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).resourceID).resource);

        _retexture.SetActive(true);

        _CurrentBTShip.sprite = Dradetix_Resource.GetSprite(BF_Singleton<BF_Table>.Instance.GetTblResource(BF_Singleton<BF_Table>.Instance.GetTblEnchant(curTblID).resourceID).resource);

        StartCoroutine(Refresh(2.0f,1.0f));

    }

    private void OnDisable()
    {
        _retexture.SetActive(false);

    }

    IEnumerator Refresh(float dely1, float dely2)
    {
        yield return new WaitForSeconds(dely1);

        yield return new WaitForSeconds(dely2);

        _CurrentBTShip.sprite = Dradetix_Resource.GetSprite(BF_Singleton<BF_Table>.Instance.GetTblResource(BF_Singleton<BF_Table>.Instance.GetTblEnchant(nextTblID).resourceID).resource);
    }
}
