/*
 * Hides a lock overlay once the skill at _skillListNo is unlocked, checking only when
 * OnUnLockSkill fires while this object is enabled.
 */
using UnityEngine;

public class G2_Skill : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public int _skillListNo;

    public GameObject _LockbtnObj;


    private void OnEnable()
    {
        EventManager.OnUnLockSkill += UnLock;

    }
    private void OnDisable()
    {
        EventManager.OnUnLockSkill -= UnLock;
    }

    /// <summary>
    /// Any unlock event runs this check, whichever skill it concerns.
    /// </summary>
    private void UnLock()
    {
        if (EVVONEX.BF_DataManager.Instance.playerData._SkillInfo[_skillListNo].isUnlock)
        {
            _LockbtnObj.SetActive(false);
        }
    }
}
