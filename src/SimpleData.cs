/*
 * Plain data holders with public fields and default values, and no other behavior. PlayerData
 * builds arrays of all of them except TemaInfo and fills in their ids and costs.
 */
using UnityEngine;

// 캠페인 
public class TemaInfo
{
    public bool isClear = false;
    public bool isAds = false;
}

// 미션
public class MisiionInfo
{
    public int missionID;
    public int currentValue;
    public int targetValue;
}

// 컬렉션
public class CollectionInfo
{
    public int collectionID;
    public int currentValue;
}

public class EffectInfo
{
    public int type;
    public float value;
}

public class LaboratoryInfo
{
    public int labID;
    public int level;
    public double reqGold;

    public int missionListID;  // LAB02 = 0
    public int skillID;        // LAB03 = 0, LAB04 = 1, LAB05 = 2, LAB06 = 3, LAB07 = 4
    
    /// <summary>
    /// A lab that PlayerData.init does not link keeps -1 in missionListID and skillID.
    /// </summary>
    public LaboratoryInfo()
    {
        labID = 0;
        level = 1;
        reqGold = 0;

        missionListID = -1;
        skillID = -1;
    }
}

public class ExplorationInfo
{
    public int ExpID;
    public int reqGold;
    /// <summary>
    /// PlayerData.init does not set time, so it starts at -1.
    /// </summary>
    public double time = -1;        // 지난 접속시간
}

public class SkillInfo
{        
    public int level;
    public bool isUnlock;
    public int skillNom;        
    /// <summary>
    /// Stays 1 unless set; PlayerData.init sets each skill's from its lab.
    /// </summary>
    public int reqMoney = 1;
}

public class BuffInfo
{
    public float BuffValue;
    public double time;

    public BuffInfo()
    {
        BuffValue = 0.0f;
        time = 0.0f;
    }
}
