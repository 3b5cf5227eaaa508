/*
 * Drives the drone's animator and effect objects from EventManager drone events. It subscribes
 * while the object is enabled and unsubscribes when it is disabled, so a disabled or destroyed
 * drone receives no calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G2_Dron : MonoBehaviour
{
    Animator ani;

    [Header("[Click Effect]")]
    public ParticleSystem _fireEftRight;
    public ParticleSystem _fireEftLeft;
    public GameObject _noEnergyR;
    public GameObject _noEnergyL;

    void Awake()
    {
        ani = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        EventManager.OnDronStart += DronSupportStart;
        EventManager.OnDronEnd += DronSupportEnd;
        EventManager.OnDronHit += DronHit;
    }

    private void OnDisable()
    {
        EventManager.OnDronStart -= DronSupportStart;
        EventManager.OnDronEnd -= DronSupportEnd;
        EventManager.OnDronHit -= DronHit;
    }

    void DronUnLock()
    {
        ani.SetBool("IsUnlock", true);
    }

    void DronSupportStart()
    {
        ani.SetTrigger("Enter");
        _noEnergyR.SetActive(false);
        _noEnergyL.SetActive(false);
    }

    /// <summary>
    /// Shows the no-energy objects, and one second after the Disappear trigger ResetDronAmimation
    /// fires Hit and sets IsUnlock. Unity stops that coroutine if the object is deactivated first.
    /// </summary>
    void DronSupportEnd()
    {
        ani.SetTrigger("Disappear");
        StartCoroutine(ResetDronAmimation(1f));
        _noEnergyR.SetActive(true);
        _noEnergyL.SetActive(true);
    }

    /// <summary>
    /// Every hit plays both side fire particles along with the Hit trigger.
    /// </summary>
    void DronHit()
    {
        ani.SetTrigger("Hit");
        _fireEftRight.Play();
        _fireEftLeft.Play();
    }

    public IEnumerator ResetDronAmimation(float duration)
    {
        yield return new WaitForSeconds(duration);

        ani.SetTrigger("Hit");
        ani.SetBool("IsUnlock", true);
    }
}
