/*
 * Drives the player ship's attacks. A touch inside the screen moves and replays the click effect
 * and calls Click, which rolls a critical, computes damage from the shared player data and pops a
 * right and a left bullet from the object pool at pivot positions. Those pivots stay at zero until
 * the ship or drone change events, or ActiveDron, look them up by scene object name. Each timed
 * skill is a coroutine guarded by its own flag; skill 04 is guarded through StartIncAllDeamge.
 * Several skills work by changing the tap scalers in player data that Click reads.
 */
using EVVONEX;
using System.Collections;
using UnityEngine;

public class G2_Charactor : MonoBehaviour
{
	[Header("[Manager]")]
	public G2_Planet _enermy;

	public Dradetix_SoundManager _sm;

	[Header("[Effect]")]
	public ParticleSystem _clickEft;

	public ParticleSystem _fireEftCenter;

	public GameObject _eft_plasma;

	/// <summary>
	/// Last damage computed by Click; AttackAtOnece declares a local of the same name and leaves
	/// this field alone.
	/// </summary>
	private int tempDamage;

	/// <summary>
	/// Handle of the running ActiveIncAllDemage coroutine, kept so DeActiveIncAllDemage can stop
	/// it; null when that skill is off.
	/// </summary>
	private Coroutine _dualattack;

	/// <summary>
	/// Kept so OnDestroy can remove the exact delegate that AddTouchListener added.
	/// </summary>
	private InputTouch.OnTouchDown _onTouchDown;

	private Vector3 _SC_Pivot_L;

	private Vector3 _SC_Pivot_R;

	private Vector3 _SC_Pivot_Center;

	private Vector3 _Dron_Pivot_L;

	private Vector3 _Dron_Pivot_R;

	/// <summary>
	/// Re-entry flags for the skill coroutines below; while one is true, the matching start returns
	/// without doing anything.
	/// </summary>
	private bool _isOnSkill01;

	public bool _isOnDron;

	private bool _isOnSkill03;

	private bool _isOnSkill04;

	private bool _isOnSkill05;

	private bool _isOnSkill06;

	private bool _isOnStopWatch;

	public float _limitTime = 5f;

	private void Awake()
	{
		// Subscribed in Awake and removed only in OnDestroy, so the handler outlives OnDisable and
		// still fires while this object is inactive.
		AddTouchListener();
	}

	private void OnDestroy()
	{
		InputTouch.onTouchDown -= _onTouchDown;
	}

	private void Start()
	{
		// Click multiplies by both tap scalers, which live in shared player data. Setting them to
		// 1 here starts play with no tap skill bonus, whatever values they held before.
		BF_Singleton<BF_DataManager>.Instance.playerData._manualTapScaler = 1f;
		BF_Singleton<BF_DataManager>.Instance.playerData._ActiveManualTapScaler = 1f;
	}

	private void AddTouchListener()
	{
		_onTouchDown = delegate(Vector3 pos)
		{
			// Only the upper bounds are tested, so a touch past the right or top edge is ignored.
			if (Screen.width > pos.x && Screen.height > pos.y)
			{
				// The z is the distance from the camera to the click effect's plane (a camera at z
				// -10 and an effect at 0 give 10), so ScreenToWorldPoint returns a point at the
				// effect's depth; z is then flattened to 0.
				Vector3 screenPoint = new Vector3(pos.x, pos.y, -Camera.main.transform.position.z + _clickEft.transform.position.z);
				Vector3 worldPoint = Camera.main.ScreenToWorldPoint(screenPoint);
				_clickEft.transform.position = new Vector3(worldPoint.x, worldPoint.y, 0f);
				// Clear drops particles left from the previous tap before Click plays the effect
				// again at the new spot.
				_clickEft.Clear();
				Click();
			}
		};
		InputTouch.onTouchDown += _onTouchDown;
	}

	private void OnEnable()
	{
		EventManager.OnBtShipChangeDone += BtShipPivotInit;
		EventManager.OnDronChangeDone += DronPivotInit;
		EventManager.OnBossDie += DeActiveIncAllDemage;
	}

	private void OnDisable()
	{
		EventManager.OnBtShipChangeDone -= BtShipPivotInit;
		EventManager.OnDronChangeDone -= DronPivotInit;
		EventManager.OnBossDie -= DeActiveIncAllDemage;
	}

	private void BtShipPivotInit()
	{
		// Pivot_R and Pivot_Center are looked up without a check, so this expects them to exist
		// whenever Pivot_L does.
		if (GameObject.Find("Pivot_L"))
		{
			_SC_Pivot_L = GameObject.Find("Pivot_L").transform.position;
			_SC_Pivot_R = GameObject.Find("Pivot_R").transform.position;
			_SC_Pivot_Center = GameObject.Find("Pivot_Center").transform.position;
		}
		if (_fireEftCenter == null)
		{
			_fireEftCenter = GameObject.Find("Effect_AttackAtOnece").GetComponent<ParticleSystem>();
		}
	}

	private void DronPivotInit()
	{
		if (GameObject.Find("DronPivot_L"))
		{
			_Dron_Pivot_L = GameObject.Find("DronPivot_L").transform.position;
			_Dron_Pivot_R = GameObject.Find("DronPivot_R").transform.position;
		}
	}

	private void Click()
	{
		_clickEft.Play();
		_sm.AttackNormalSnd();
		bool isCritical = false;
		// The int overload of Range excludes its upper bound, so roll is 1..99; with a summed
		// critical chance of 10, rolls 1 to 10 are critical.
		int roll = UnityEngine.Random.Range(1, 100);
		// upGradEft2 is a percentage for the current ship's enchant entry: 20 gives a rate of 1.2.
		float enchantRate = 1f + BF_Singleton<BF_Table>.Instance.GetTblEnchant(BF_Singleton<BF_DataManager>.Instance.playerData._btShipID).upGradEft2 / 100f;
		if (roll <= BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[9].value + BF_Singleton<BF_DataManager>.Instance.playerData._manualCriticalProb)
		{
			// Critical damage adds the critical-damage effect and the critical multiplier on top
			// of the normal product. With 100 base damage, all scalers 1, all effects and the buff
			// 0, enchant 1.2 and a critical rate of 2: 100 × 1.2 × 2 = 240. The int cast
			// truncates.
			tempDamage = (int)((float)BF_Singleton<BF_DataManager>.Instance.playerData._manualDamage * BF_Singleton<BF_DataManager>.Instance.playerData._manualTapScaler * BF_Singleton<BF_DataManager>.Instance.playerData._ActiveManualTapScaler * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[8].value) * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[1].value) * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[0].value) * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[0].BuffValue) * enchantRate * BF_Singleton<BF_DataManager>.Instance.playerData._manualCriticalDemageRate);
			isCritical = true;
		}
		else
		{
			tempDamage = (int)((float)BF_Singleton<BF_DataManager>.Instance.playerData._manualDamage * BF_Singleton<BF_DataManager>.Instance.playerData._manualTapScaler * BF_Singleton<BF_DataManager>.Instance.playerData._ActiveManualTapScaler * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[1].value) * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[0].value) * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[0].BuffValue) * enchantRate);
		}
		EventManager.OnStarCraftAttak();
		// _manualTapScaler differs from 1 only while ActiveIncAttack has set it, so the boosted
		// bullet pair is used just during that skill.
		if (BF_Singleton<BF_DataManager>.Instance.playerData._manualTapScaler == 1f)
		{
			GameObject bullet_Right = Singleton<ObjectPool>.Instance.PopFromPool("Bullet_ScNormal_Right");
			bullet_Right.transform.position = _SC_Pivot_R;
			G2_Bullet01 bullet = bullet_Right.GetComponent<G2_Bullet01>();
			// Damage, type and critical flag go only to the right bullet's G2_Bullet01; the left
			// bullet is only positioned and shown.
			bullet._damage = tempDamage;
			bullet._type = BulletType.Normal;
			bullet._isCirtical = isCritical;
			bullet_Right.SetActive(true);
			GameObject bullet_Left = Singleton<ObjectPool>.Instance.PopFromPool("Bullet_ScNormal_Left");
			bullet_Left.transform.position = _SC_Pivot_L;
			bullet_Left.SetActive(true);
		}
		else
		{
			GameObject bullet_Right = Singleton<ObjectPool>.Instance.PopFromPool("Bullet_ScInc_Right");
			bullet_Right.transform.position = _SC_Pivot_R;
			G2_Bullet01 bullet = bullet_Right.GetComponent<G2_Bullet01>();
			bullet._damage = tempDamage;
			bullet._type = BulletType.Dual;
			bullet._isCirtical = isCritical;
			bullet_Right.SetActive(true);
			GameObject bullet_Left = Singleton<ObjectPool>.Instance.PopFromPool("Bullet_ScInc_Left");
			bullet_Left.transform.position = _SC_Pivot_L;
			bullet_Left.SetActive(true);
		}
	}

	public IEnumerator ActiveIncAttack(int duration, float inc)
	{
		if (!_isOnSkill01)
		{
			_isOnSkill01 = true;
			BF_Singleton<BF_DataManager>.Instance.playerData._missionInfo[4].currentValue++;
			int n = 0;
			// Click reads this scaler both as a damage factor and to choose the boosted bullets.
			BF_Singleton<BF_DataManager>.Instance.playerData._manualTapScaler = inc;
			// Counted in whole seconds: a duration of 0 resets the scaler on the same frame, and 5
			// keeps it for about 5 seconds.
			while (n < duration)
			{
				n++;
				yield return new WaitForSeconds(1f);
			}
			BF_Singleton<BF_DataManager>.Instance.playerData._manualTapScaler = 1f;
			_isOnSkill01 = false;
		}
	}

	public IEnumerator ActiveDron(float duration, float attackspeed)
	{
		if (!_isOnDron)
		{
			_isOnDron = true;
			BF_Singleton<BF_DataManager>.Instance.playerData._missionInfo[1].currentValue++;
			int delytime = 2;
			yield return new WaitForSeconds(delytime);
			// Runs after the wait, so pivot positions come from the drone objects as they stand
			// then.
			DronPivotInit();
			// Shots fill the time left after the wait. Duration 10 and attackspeed 0.5 give (10 -
			// 2) / 0.5 = 16 shots; a duration of 2 or less gives none.
			int nTime = (int)((duration - delytime) / attackspeed);
			int n = 0;
			while (nTime > n)
			{
				_sm.AttackNormalSnd();
				GameObject bullet_Dron_Right = Singleton<ObjectPool>.Instance.PopFromPool("Bullet_Dron01_Right");
				G2_Bullet01 bullet = bullet_Dron_Right.GetComponent<G2_Bullet01>();
				// _autoDamage acts as a percentage of manual damage. 100 manual and 50 auto give
				// 50 before the active scaler, the drone and all-attack effects and buff 1 are
				// applied.
				bullet._damage = (int)((float)BF_Singleton<BF_DataManager>.Instance.playerData._manualDamage * ((float)BF_Singleton<BF_DataManager>.Instance.playerData._autoDamage * 0.01) * BF_Singleton<BF_DataManager>.Instance.playerData._ActiveManualTapScaler * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[0].value) * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._buffInfo[1].BuffValue) * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[2].value));
				bullet._type = BulletType.Normal;
				bullet_Dron_Right.transform.position = _Dron_Pivot_R;
				bullet_Dron_Right.SetActive(true);
				GameObject bullet_Dron_Left = Singleton<ObjectPool>.Instance.PopFromPool("Bullet_Dron01_Left");
				bullet_Dron_Left.transform.position = _Dron_Pivot_L;
				bullet_Dron_Left.SetActive(true);
				EventManager.DronHit2();
				n++;
				yield return new WaitForSeconds(attackspeed);
			}
			EventManager.DronAttackEnd();
			_isOnDron = false;
		}
	}

	public IEnumerator AttackAtOnece(int delay, int where, int amount)
	{
		if (!_isOnSkill03)
		{
			_isOnSkill03 = true;
			_sm.AttackAtOnceSnd();
			BF_Singleton<BF_DataManager>.Instance.playerData._missionInfo[6].currentValue++;
			int n = 0;
			int tempDamage = 0;
			if (_fireEftCenter == null)
			{
				_fireEftCenter = GameObject.Find("Effect_AttackAtOnece").GetComponent<ParticleSystem>();
			}
			_fireEftCenter.Play();
			// The charge effect plays during this wait of delay whole seconds before the shot.
			while (n < delay)
			{
				n++;
				yield return new WaitForSeconds(1f);
			}
			// where selects the damage source: 7 manual, 8 auto, 9 the sum of both; any other value
			// fires a zero-damage shot.
			if (where == 7)
			{
				tempDamage = (int)((float)BF_Singleton<BF_DataManager>.Instance.playerData._manualDamage * BF_Singleton<BF_DataManager>.Instance.playerData._manualTapScaler * amount * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[0].value) * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[3].value));
			}
			if (where == 8)
			{
				tempDamage = (int)(BF_Singleton<BF_DataManager>.Instance.playerData._autoDamage * BF_Singleton<BF_DataManager>.Instance.playerData._autoTapScaler * amount * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[0].value) * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[3].value));
			}
			if (where == 9)
			{
				// In the sum, the manual part uses _ActiveManualTapScaler and no effect factors;
				// only the auto part gets the all-attack and special-damage factors.
				tempDamage = (int)((float)BF_Singleton<BF_DataManager>.Instance.playerData._manualDamage * BF_Singleton<BF_DataManager>.Instance.playerData._ActiveManualTapScaler * amount) + (int)(BF_Singleton<BF_DataManager>.Instance.playerData._autoDamage * BF_Singleton<BF_DataManager>.Instance.playerData._autoTapScaler * amount * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[0].value) * (1f + BF_Singleton<BF_DataManager>.Instance.playerData._EffectInfo[3].value));
			}
			GameObject bullet03_Right = Singleton<ObjectPool>.Instance.PopFromPool("Bullet_ScAtOnce");
			bullet03_Right.transform.position = _SC_Pivot_Center;
			G2_Bullet01 bullet = bullet03_Right.GetComponent<G2_Bullet01>();
			bullet._damage = tempDamage;
			bullet._type = BulletType.AtOnce;
			bullet03_Right.SetActive(true);
			_eft_plasma.GetComponent<Animator>().SetTrigger("Shot");
			// Cleared right after the shot, so the skill can start again at once.
			_isOnSkill03 = false;
		}
	}

	public IEnumerator ActiveIncAllDemage(float scaler)
	{
		// Click and the drone damage both multiply by this, so a scaler of 0.5 gives 1.5× damage
		// for as long as the skill runs.
		BF_Singleton<BF_DataManager>.Instance.playerData._ActiveManualTapScaler = 1f + scaler;
		// Cost is checked before each 1 s wait and paid after it. 25 jewels at a cost of 10 pays
		// twice, leaving 5; then the check fails and the skill ends. With a cost of 0, the loop
		// only ends when stopped from outside.
		while (BF_Singleton<BF_DataManager>.Instance.playerData._jewel >= BF_Singleton<BF_DataManager>.Instance.playerData._SkillInfo[3].reqMoney)
		{
			yield return new WaitForSeconds(1f);
			BF_Singleton<BF_DataManager>.Instance.playerData._jewel -= BF_Singleton<BF_DataManager>.Instance.playerData._SkillInfo[3].reqMoney;
			EventManager.ChangeJewel(BF_Singleton<BF_DataManager>.Instance.playerData._jewel);
		}
		DeActiveIncAllDemage();
	}

	public void StartIncAllDeamge(float scaler)
	{
		if (!_isOnSkill04)
		{
			_isOnSkill04 = true;
			// The handle is kept so DeActiveIncAllDemage can stop the jewel drain early.
			_dualattack = StartCoroutine(ActiveIncAllDemage(scaler));
			EventManager.SetOnIncAllDeamgeStart();
		}
	}

	/// <summary>
	/// Bound to OnBossDie; it also switches off the toggle on the scene object named Skill04.
	/// </summary>
	public void DeActiveIncAllDemage(GameObject obj)
	{
		GameObject.Find("Skill04").GetComponent<Dradetix_Toggle>().SetOff();
		DeActiveIncAllDemage();
	}

	public void DeActiveIncAllDemage()
	{
		// The flag and end event change only when a coroutine is running, but the scaler below is
		// reset in every case.
		if (_dualattack != null)
		{
			StopCoroutine(_dualattack);
			_dualattack = null;
			_isOnSkill04 = false;
			EventManager.SetOnIncAllDeamgeEnd();
		}
		BF_Singleton<BF_DataManager>.Instance.playerData._ActiveManualTapScaler = 1f;
	}

	public IEnumerator ActiveAutoClick(float duration, float attackspeed)
	{
		if (!_isOnSkill05)
		{
			_isOnSkill05 = true;
			// Runs while the summed waits are below duration: duration 3 and attackspeed 1 give
			// clicks at n = 0, 1 and 2. attackspeed must be positive or n never grows.
			for (float n = 0f; duration > n; n += attackspeed)
			{
				Click();
				yield return new WaitForSeconds(attackspeed);
			}
			_isOnSkill05 = false;
		}
	}

	public IEnumerator ActiveAutoClick2(float duration, float attackspeed)
	{
		// Same loop as ActiveAutoClick with its own flag, so the two can run at the same time.
		if (!_isOnSkill06)
		{
			_isOnSkill06 = true;
			for (float n = 0f; duration > n; n += attackspeed)
			{
				Click();
				yield return new WaitForSeconds(attackspeed);
			}
			_isOnSkill06 = false;
		}
	}
}
