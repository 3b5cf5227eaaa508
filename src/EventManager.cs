/*
 * Works as a static event hub: each event here is a static event paired with a static method that
 * raises it. Any script can raise an event without holding a reference to its listeners. Listeners
 * add a handler, as the loot, buff and ship scripts do in OnEnable, and remove it in OnDisable.
 * Each raiser checks for null first, so raising an event with no listeners does nothing. Handlers
 * run synchronously on the caller, in the order they were added.
 */
using UnityEngine;
using EVVONEX;
using System.Runtime.CompilerServices;
public class EventManager : MonoBehaviour
{

    //Mission 관련.
    #region StarCraft Attack
    public delegate void SCAttakHandler();

    /// <summary>
    /// A static event keeps a reference to every subscribed handler's instance. A component that
    /// subscribes must unsubscribe before it is destroyed, or its handler is still called.
    /// </summary>
    public static event SCAttakHandler OnAttack;

    public static void OnStarCraftAttak()
    {
        // Invoking a null delegate throws NullReferenceException. The check makes a raise with no
        // listeners a no-op, and the same guard appears in every raiser below.
        if (OnAttack != null)
        {
            OnAttack();
        }
    }
    #endregion


    #region Lab TxT
    public delegate void LabHandler();

    public static event LabHandler OnLabTxt;

    public static void LabRefesh()
    {
        if (OnLabTxt != null)
        {
            OnLabTxt();
        }
    }
    #endregion



    //탐사 관련
    #region Exploration LvUp

    public delegate void ExplorationLevelUp();

    public static event ExplorationLevelUp OnExploratopnLevelUp;

    public static void SetExpLvUp()
    {
        if (OnExploratopnLevelUp != null)
        {
            OnExploratopnLevelUp();
        }
    }
    #endregion

    #region Flying Text출력
    public delegate void FlyingTextHandler(string msg);

    public static event FlyingTextHandler OnFlyingText;

    public static void SetFlyingText(string msg)
    {
        if (OnFlyingText != null)
        {
            OnFlyingText(msg);
        }
    }
    #endregion
    #region 재화 변동.
    public delegate void OnChangeMoney(double amount);

    /// <summary>
    /// Money amounts are double while jewel and coin amounts are int, so the three change events
    /// need different handler signatures.
    /// </summary>
    public static event OnChangeMoney _onChangeMoney;

    public static void ChangeMoney(double amount)
    {
        if (_onChangeMoney != null)
        {
            _onChangeMoney(amount);
        }
    }
    public delegate void OnChangeJewel(int amount);

    public static event OnChangeJewel _onChangeJewel;

    public static void ChangeJewel(int amount)
    {
        if (_onChangeJewel != null)
        {
            _onChangeJewel(amount);
        }
    }

    public delegate void OnChangeCoin(int amount);

    public static event OnChangeCoin _onChangeCoin;

    public static void ChangeCoin(int amount)
    {
        if (_onChangeCoin != null)
        {
            _onChangeCoin(amount);
        }
    }
    #endregion

    #region Dron
    #region Dron 해금.
    public delegate void DronUnlock();

    /// <summary>
    /// OnDronUnlock and OnDronUnLock further down are separate events with separate raisers.
    /// Raising one never reaches handlers on the other.
    /// </summary>
    public static event DronUnlock OnDronUnlock;

    public static void SetDronUnlock()
    {
        if (OnDronUnlock != null)
        {
            OnDronUnlock();
        }
    }
    #endregion

    #region Dron 보조공격 시작.
    public delegate void DronSupportStart();

    public static event DronSupportStart OnDronStart;

    public static void DronAttackStart()
    {
        if (OnDronStart != null)
        {
            OnDronStart();
        }
    }
    #endregion

    #region Dron 공격.
    public delegate void DronHit();

    public static event DronHit OnDronHit;

    public static void DronHit2()
    {
        if (OnDronHit != null)
        {
            OnDronHit();
        }
    }
    #endregion

    #region Dron 보조공격 종료.
    public delegate void DronSupportEnd();

    public static event DronSupportEnd OnDronEnd;

    public static void DronAttackEnd()
    {
        if (OnDronEnd != null)
        {
            OnDronEnd();
        }
    }
    #endregion
    #endregion

    #region Monster(재정비)
    public delegate void MonsterOn();

    public static event MonsterOn OnMonsterOn;

    public static void SetMonsterOn()
    {
        if (OnMonsterOn != null)
        {
            OnMonsterOn();
        }
    }

    public delegate void MonsterDie(GameObject go);

    /// <summary>
    /// Dradetix_Loot and Dradetix_Loot2D both subscribe, so if both are active, one death drops
    /// loot twice.
    /// </summary>
    public static event MonsterDie OnMonsterDie;

    /// <summary>
    /// The shown loot handlers read go.transform, so go must be a live object; raising with null
    /// makes those handlers throw.
    /// </summary>
    public static void SetMonsterDie(GameObject go)
    {
        if (OnMonsterDie != null)
        {
            OnMonsterDie(go);
        }
    }
    #region Boss Die
    public delegate void BossDie(GameObject go);

    public static event BossDie OnBossDie;

    /// <summary>
    /// Among the shown scripts only Dradetix_Loot2D listens here. It draws from the planet's boss
    /// box instead of the normal box, with the same drop count rules.
    /// </summary>
    public static void SetBossDie(GameObject go)
    {
        if (OnBossDie != null)
        {
            OnBossDie(go);
        }
    }
    #endregion

    #region Notice
    public delegate void MonsterGetDemage(int damage, bool isCritical, BulletType type);

    public static event MonsterGetDemage OnMonsterGetDemage;

    /// <summary>
    /// The values pass through unchanged. G2_Bullet01 reports its hits by calling
    /// G2_Planet.OnDemage directly, not through this event.
    /// </summary>
    public static void SetMonsterDemage(int damage, bool isCritical, BulletType type)
    {
        if (OnMonsterGetDemage != null)
        {
            OnMonsterGetDemage(damage, isCritical, type);
        }
    }
    #endregion

    #region NotifyRedDot Check
    public delegate void NotifyCheck();

    public static event NotifyCheck OnNotifyCheck;

    public static void SetNotifyCheck()
    {
        if (OnNotifyCheck != null)
        {
            OnNotifyCheck();

        }
    }
    #endregion


    public delegate void CheckEverySecound();

    public static event CheckEverySecound OnCheckEverySecound;

    /// <summary>
    /// Each G2_Buff listener counts its buff time down by one per raise, so this must be raised
    /// once per second for the shown time to match real time. Two enabled G2_Buff objects with the
    /// same buff ID would count that buff down twice per raise.
    /// </summary>
    public static void SetCheckEverySecound()
    {
        if (OnCheckEverySecound != null)
        {
            OnCheckEverySecound();
        }
    }
    #endregion

    #region ExpResultColse
    public delegate void ExpResultColse();

    public static event ExpResultColse OnExpResultColse;

    public static void SetOnExpResultColse()
    {
        if (OnExpResultColse != null)
        {
            OnExpResultColse();

        }

    }
    #endregion

    #region Enchat
    public delegate void EnchatComplete();

    public static event EnchatComplete OnEnchatComplete;

    /// <summary>
    /// G2_BtShip_Manager listens here; on each raise it destroys its current ship and loads the one
    /// for the player's current ship ID.
    /// </summary>
    public static void SetOnEnchatComplete()
    {
        if (OnEnchatComplete != null)
        {
            OnEnchatComplete();

        }
    }


    #endregion

    #region SkillChange
    public delegate void UnLockSkill();
    public static event UnLockSkill OnUnLockSkill;

    public static void SetOnUnLockSkill()
    {
        if (OnUnLockSkill != null)
        {
            OnUnLockSkill();
        }
    }


    public delegate void SkillChange();

    public static event SkillChange OnSkillChange;

    public static void SetSkillChange()
    {
        if (OnSkillChange != null)
        {
            OnSkillChange();
        }
    }
    #endregion

    #region EffectChange
    public delegate void EffectChange();

    public static event EffectChange OnEffectChange;

    public static void SetEffectChange()
    {
        if (OnEffectChange != null)
        {
            OnEffectChange();
        }
    }
    #endregion

    #region DronChange
    public delegate void DronChange();

    public static event DronChange OnDronChange;

    public static void SetDronChange()
    {
        if (OnDronChange != null)
        {
            OnDronChange();
        }
    }



    public delegate void DronChangeDone();

    public static event DronChangeDone OnDronChangeDone;

    public static void SetDronChangeDone()
    {
        if (OnDronChangeDone != null)
        {
            OnDronChangeDone();
        }
    }


    public delegate void DronUnLock();

    public static event DronUnLock OnDronUnLock;

    public static void SetDronUnLock()
    {
        if (OnDronUnLock != null)
        {
            OnDronUnLock();
        }
    }
    #endregion

    #region BtShip
    public delegate void BtShipChangeDone();

    public static event BtShipChangeDone OnBtShipChangeDone;

    /// <summary>
    /// G2_BtShip_Manager raises this at the end of every ship load, including the first one in its
    /// Start.
    /// </summary>
    public static void SetBtShipChangeDone()
    {
        if (OnBtShipChangeDone != null)
        {
            OnBtShipChangeDone();
        }
    }
    #endregion

    //Notify
    #region Lab Notify
    public delegate void LabSubNotify();

    public static event LabSubNotify OnLabSubNotify;

    public static void SetLabSubNotify()
    {
        if (OnLabSubNotify != null)
        {
            OnLabSubNotify();
        }
    }
    #endregion

    #region Enchat Notify

    public delegate void EnchantSubNotify();

    public static event LabSubNotify OnEnchantSubNotifyy;

    public static void SetOnEnchantSubNotifyy()
    {
        if (OnEnchantSubNotifyy != null)
        {
            OnEnchantSubNotifyy();
        }
    }
    #endregion

    #region Load Complete
    public delegate void PlaydataLoaded();

    public static event PlaydataLoaded OnPlaydataLoaded;

    /// <summary>
    /// A handler added after this event has been raised does not receive that raise; no event here
    /// replays past raises.
    /// </summary>
    public static void SetOnPlaydataLoaded()
    {
        if (OnPlaydataLoaded != null)
        {
            OnPlaydataLoaded();
        }
    }
    #endregion

    #region IncAllDamage
    public delegate void IncAllDeamgeStart();

    public static event IncAllDeamgeStart OnIncAllDeamgeStart;

    /// <summary>
    /// Start and End are separate events and nothing here links them, so a listener must track the
    /// state between the two raises itself.
    /// </summary>
    public static void SetOnIncAllDeamgeStart()
    {
        if (OnIncAllDeamgeStart != null)
        {
            OnIncAllDeamgeStart();
        }
    }

    public delegate void IncAllDeamgeEnd();

    public static event IncAllDeamgeEnd OnIncAllDeamgeEnd;

    public static void SetOnIncAllDeamgeEnd()
    {
        if (OnIncAllDeamgeEnd != null)
        {
            OnIncAllDeamgeEnd();
        }
    }
    #endregion


    #region Fade Event
    public delegate void FadeColor(Color32 color, float time, FadeType type);

    public static event FadeColor OnFadeColor; // 화면 색변경시(전투 시작, 결과창)

    /// <summary>
    /// Color, time and type pass through unchanged; the last fade is not stored anywhere here.
    /// </summary>
    public static void SetFadeColor(Color32 color, float time, FadeType type)
    {
        if (OnFadeColor != null)
        {
            OnFadeColor(color, time, type);
        }
    }
    #endregion

    #region Unpase Event
    public delegate void Unpause();

    public static event Unpause OnUnpause;

    public static void SetUnpause()
    {
        if (OnUnpause != null)
        {
            OnUnpause();
        }
    }
    #endregion

    #region Buy Buff Event.
    public delegate void BuyBuff();

    public static event BuyBuff OnBuyBuff;

    /// <summary>
    /// G2_Buff_manager listens here and turns on each buff display whose time is positive. Once
    /// enabled, those displays subscribe to OnCheckEverySecound themselves.
    /// </summary>
    public static void SetBuyBuff()
    {
        if (OnBuyBuff != null)
        {

            OnBuyBuff();
        }
    }
    #endregion
}
