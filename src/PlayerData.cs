/*
 * Builds a new player's starting state. It reads starting damage, costs and mission targets from
 * BF_Table, so the tables must be loaded before a PlayerData is constructed. The constructor first
 * gives every array slot a fresh object, then init writes fixed ids and table values into those
 * objects by index. Balance picks one of the player's currencies for a price type.
 */
using UnityEngine;
using EVVONEX;

public class PlayerData : IUserData
{
    /// <summary>
    /// Field initializers run before the constructor body, so these two keep their values unless
    /// changed later.
    /// </summary>
    public int _btShipID = 1;

    /// <summary>
    /// Its value of 5 is the same as the number of entries in _SkillInfo.
    /// </summary>
    public int _lockSkillNum = 5;
    public int _planetID;
    public int _monsterID;          // Current Planet Monster ID
    public double _MonsterHP;       // 몬스터 HP
    public int _jewel;              // BALANCE OF JEWELRY
    public double _manualDamage;    // 수동 공격시 입게 될 데미지
    public double _manualDamageNext;  // 수동 공격 다음 레벨 데미지
    public int _autoDamage;         // 자동 공격시 입게 될 데미지
    public float _manualTapScaler;  // 수동 공격 증가량 
    public float _autoTapScaler;    // 자동 공격 증가량
    public float _ActiveManualTapScaler;    // 수동 공격 버프 증가량
    public float _ActiveAutoTapScaler;     // 자동 공격 버프 증가량
    public float _manualCriticalProb;      // 수동 공격 치명타 확률
    public float _manualCriticalDemageRate;// 수동 공격 치명타 데미지 
    public bool _isUnlockAutoTapPerSec;
    public bool _isUnlockAutoTap;

    // 인게임 미션 
    public MisiionInfo[] _missionInfo;

    // 연구소
    public LaboratoryInfo[] _LabInfo;

    // 탐색 
    public ExplorationInfo[] _ExplorationInfo;

    // 스킬 
    public SkillInfo[] _SkillInfo;

    // 컬렉션
    public CollectionInfo[] _CollectionInfo;

    public EffectInfo[] _EffectInfo;
    public BuffInfo[] _buffInfo;
    /// <summary>
    /// The constructor does not set these two, so a new player starts with 0 coins and _isBoss
    /// false.
    /// </summary>
    public int _coin;
    public bool _isBoss;

    /// <summary>
    /// Every array slot gets a new instance before init runs, because init assigns through existing
    /// elements and would throw NullReferenceException on an empty slot. The array lengths must
    /// cover the highest index that init writes.
    /// </summary>
    public PlayerData()
    {
        _planetID = 1;
        _monsterID = 0;
        _MonsterHP = 20;
        _jewel = 0;
        // Both starting damage values come from itemValue1 of lab rows 2001 and 4001, the same ids
        // as _LabInfo[1] and [3]. _manualDamageNext is a fixed 11 and is not read from a table.
        _manualDamage = BF_Table.Instance.GetTblLab(2001).itemValue1;
        _manualDamageNext = 11;
        _autoDamage = BF_Table.Instance.GetTblLab(4001).itemValue1;
        _manualTapScaler = 1;
        _autoTapScaler = 1;
        _ActiveManualTapScaler = 1;
        _ActiveAutoTapScaler = 1;
        _manualCriticalProb = 1; // 치명타 확률 
        _manualCriticalDemageRate = 1.5f;
        

        // 미션 
        _missionInfo = new MisiionInfo[7];
        for (int i = 0; i < 7; i++)
        {
            _missionInfo[i] = new MisiionInfo();
        }

        // 연구소 
        _LabInfo = new LaboratoryInfo[8];   // 연구소
        for (int i = 0; i < 8; i++)
        {
            _LabInfo[i] = new LaboratoryInfo();
        }

        // 탐색 
        _ExplorationInfo = new ExplorationInfo[7]; // 탐색 
        for (int i = 0; i < 7; i++)
        {
            _ExplorationInfo[i] = new ExplorationInfo();
        }
        
        // 스킬 
        _SkillInfo = new SkillInfo[5];   // 스킬
        for (int i = 0; i < 5; i++)
        {
            _SkillInfo[i] = new SkillInfo();
        }

        // 컬렉션
        _CollectionInfo = new CollectionInfo[14];
        for (int i = 0; i < 14; i++)
        {
            _CollectionInfo[i] = new CollectionInfo();
        }

        // init never writes to the effect or buff entries, so they keep their class defaults: 0
        // for EffectInfo, and 0 value and time for BuffInfo.
        _EffectInfo = new EffectInfo[15];  
        for (int i = 0; i < 15; i++)
        {
            _EffectInfo[i] = new EffectInfo();
        }

        _buffInfo = new BuffInfo[2];  
        for (int i = 0; i < 2; i++)
        {
            _buffInfo[i] = new BuffInfo();
        }

        init();
    }

    void init()
    {
        // 미션 초기화 
        _missionInfo[0].missionID   = 1001;
        // Only the first mission starts at 1 and the others start at 0. Each target is the
        // repeatValue of the table row with the same id.
        _missionInfo[0].currentValue = 1;
        _missionInfo[0].targetValue  = BF_Table.Instance.GetTblMissionFormula(1001).repeatValue;

        _missionInfo[1].missionID   = 2001;
        _missionInfo[1].currentValue = 0;
        _missionInfo[1].targetValue  = BF_Table.Instance.GetTblMissionFormula(2001).repeatValue;

        _missionInfo[2].missionID   = 3001;
        _missionInfo[2].currentValue = 0;
        _missionInfo[2].targetValue  = BF_Table.Instance.GetTblMissionFormula(3001).repeatValue;

        _missionInfo[3].missionID   = 4001;
        _missionInfo[3].currentValue = 0;
        _missionInfo[3].targetValue  = BF_Table.Instance.GetTblMissionFormula(4001).repeatValue;

        _missionInfo[4].missionID   = 5001;
        _missionInfo[4].currentValue = 0;
        _missionInfo[4].targetValue  = BF_Table.Instance.GetTblMissionFormula(5001).repeatValue;

        _missionInfo[5].missionID   = 6001;
        _missionInfo[5].currentValue = 0;
        _missionInfo[5].targetValue  = BF_Table.Instance.GetTblMissionFormula(6001).repeatValue;

        _missionInfo[6].missionID   = 7001;
        _missionInfo[6].currentValue = 0;
        _missionInfo[6].targetValue  = BF_Table.Instance.GetTblMissionFormula(7001).repeatValue;

        // 연구소 초기화 

        _LabInfo[0].labID = 1001;
        // Lab 0 drops to level 0, overriding the LaboratoryInfo default of 1. The other labs set 1
        // explicitly.
        _LabInfo[0].level = 0;
        _LabInfo[0].reqGold = BF_Table.Instance.GetTblLab(1001).price;

        _LabInfo[1].labID = 2001;
        _LabInfo[1].level = 1;
        _LabInfo[1].reqGold = BF_Table.Instance.GetTblLab(2001).price;
        // Lab 1 links to mission list 0. Labs 2 to 6 take skillID 0 to 4, which matches the
        // _SkillInfo indices whose costs come from the same lab ids. Labs 0 and 7 keep the -1
        // defaults.
        _LabInfo[1].missionListID = 0;

        _LabInfo[2].labID = 3001;
        _LabInfo[2].level = 1;
        _LabInfo[2].reqGold = BF_Table.Instance.GetTblLab(3001).price;
        _LabInfo[2].skillID = 0;

        _LabInfo[3].labID = 4001;
        _LabInfo[3].level = 1;
        _LabInfo[3].reqGold = BF_Table.Instance.GetTblLab(4001).price;
        _LabInfo[3].skillID = 1;

        _LabInfo[4].labID = 5001;
        _LabInfo[4].level = 1;
        _LabInfo[4].reqGold = BF_Table.Instance.GetTblLab(5001).price;
        _LabInfo[4].skillID = 2;

        _LabInfo[5].labID = 6001;
        _LabInfo[5].level = 1;
        _LabInfo[5].reqGold = BF_Table.Instance.GetTblLab(6001).price;
        _LabInfo[5].skillID = 3;

        _LabInfo[6].labID = 7001;
        _LabInfo[6].level = 1;
        _LabInfo[6].reqGold = BF_Table.Instance.GetTblLab(7001).price;
        _LabInfo[6].skillID = 4;

        _LabInfo[7].labID = 8001;
        _LabInfo[7].level = 1;
        _LabInfo[7].reqGold = BF_Table.Instance.GetTblLab(8001).price;

        // 탐색 초기화 

        _ExplorationInfo[0].ExpID   = 1001;
        // Exploration costs are a fixed 1 and are not read from a table. time keeps its -1
        // default.
        _ExplorationInfo[0].reqGold = 1;

        _ExplorationInfo[1].ExpID   = 2001;
        _ExplorationInfo[1].reqGold = 1;

        _ExplorationInfo[2].ExpID   = 3001;
        _ExplorationInfo[2].reqGold = 1;

        _ExplorationInfo[3].ExpID   = 4001;
        _ExplorationInfo[3].reqGold = 1;

        _ExplorationInfo[4].ExpID   = 5001;
        _ExplorationInfo[4].reqGold = 1;

        _ExplorationInfo[5].ExpID   = 6001;
        _ExplorationInfo[5].reqGold = 1;

        _ExplorationInfo[6].ExpID   = 7001;
        _ExplorationInfo[6].reqGold = 1;

        // 컬렉션 초기화 
        _CollectionInfo[0].collectionID = 1001;
        // Each index i, including index 0 above, gets the id (i+1)*1000+1. For example, index 9
        // gets 10001. currentValue stays 0.
        _CollectionInfo[1].collectionID = 2001;
        _CollectionInfo[2].collectionID = 3001;
        _CollectionInfo[3].collectionID = 4001;
        _CollectionInfo[4].collectionID = 5001;
        _CollectionInfo[5].collectionID = 6001;
        _CollectionInfo[6].collectionID = 7001;
        _CollectionInfo[7].collectionID = 8001;
        _CollectionInfo[8].collectionID = 9001;
        _CollectionInfo[9].collectionID = 10001;
        _CollectionInfo[10].collectionID = 11001;
        _CollectionInfo[11].collectionID = 12001;        
        _CollectionInfo[12].collectionID = 13001;
        _CollectionInfo[13].collectionID = 14001;

        // 스킬 초기화 
        _SkillInfo[0].skillNom = 1;
        // Each skill's cost is itemValue2 of lab rows 3001 to 7001, while skillNom runs 1, 1001
        // and on up to 4001. level and isUnlock stay 0 and false.
        _SkillInfo[0].reqMoney = BF_Table.Instance.GetTblLab(3001).itemValue2;

        _SkillInfo[1].skillNom = 1001;
        _SkillInfo[1].reqMoney = BF_Table.Instance.GetTblLab(4001).itemValue2;

        _SkillInfo[2].skillNom = 2001;
        _SkillInfo[2].reqMoney = BF_Table.Instance.GetTblLab(5001).itemValue2;

        _SkillInfo[3].skillNom = 3001;
        _SkillInfo[3].reqMoney = BF_Table.Instance.GetTblLab(6001).itemValue2;

        _SkillInfo[4].skillNom = 4001;
        _SkillInfo[4].reqMoney = BF_Table.Instance.GetTblLab(7001).itemValue2;
    }

    /// <summary>
    /// The balance in a tbl_Skill or tbl_Enchant priceType (Currency); gold for any other.
    /// </summary>
    public double Balance(int priceType)
    {
        // _jewel and _coin are ints, widened to double by the conditional expression.
        return priceType == (int)Currency.ByJewel ? _jewel : priceType == (int)Currency.ByCoin ? _coin : gold;
    }
    
}
