/*
 * Drops table-driven loot when a monster or a boss dies. Each handler first records the player's
 * planet and that planet's random box, normal or boss. Loot then rolls a drop count and picks each
 * item by weighted chance from the box. EjectItem2D takes the item from the object pool and starts
 * it moving toward a random landing point.
 */
using UnityEngine;
using EVVONEX;
using UnityEngine.UI;

public class Dradetix_Loot2D : MonoBehaviour
{

    public GameObject[] _items;
    public Vector3 _targetPos;
    
    int _current;
    int _randomBoxID;


    void OnEnable()
    {
        EventManager.OnMonsterDie += OnMonsterDie;
        EventManager.OnBossDie += OnBossDie;

    }
    void OnDisable()
    {
        EventManager.OnMonsterDie -= OnMonsterDie;
        EventManager.OnBossDie -= OnBossDie;
    }
    void OnBossDie(GameObject go)
    {
        // _current has to be set before Loot runs, because GetDropNum reads the planet's loot
        // limits through it.
        _current = BF_Singleton<BF_DataManager>.Instance.playerData._planetID;
        _randomBoxID = BF_Singleton<BF_Table>.Instance.GetTblPlanet(_current).bossRandomBoxID;
        Loot(go);
    }
    void OnMonsterDie(GameObject go)
    {
        _current = BF_Singleton<BF_DataManager>.Instance.playerData._planetID;
        _randomBoxID = BF_Singleton<BF_Table>.Instance.GetTblPlanet(_current).randomBoxID;
        Loot(go);
    }


    void Loot(GameObject go)
    {
        int loot = GetDropNum();
        int _boxCount = BF_Singleton<BF_Table>.Instance.GetTblRandomBox(_randomBoxID).RandomItem.Length;
        int _randomMaxCount = 0;
        // An empty box returns before any drop is rolled.
        if (_boxCount < 1)
        {
            return;
        }
        RandomItem[] aForTbl = BF_Singleton<BF_Table>.Instance.GetTblRandomBox(_randomBoxID).RandomItem;
        probTable[] rItem = new probTable[_boxCount];
        // Builds inclusive cumulative ranges from the prob weights; with weights 30 and 70 the
        // ranges come out as 0..29 and 30..99.
        for (int i = 0; i < _boxCount; i++)
        {
            if (i == 0)
            {
                rItem[i].probMin = 0;
                rItem[i].probMax = aForTbl[i].prob - 1;
            }
            else
            {
                rItem[i].probMin = rItem[i - 1].probMax + 1;
                rItem[i].probMax = rItem[i - 1].probMax + aForTbl[i].prob;
            }
            rItem[i].itemID = aForTbl[i].itemID;
            _randomMaxCount += aForTbl[i].prob;

        }

        for (int i = 0; i < loot; i++)
        {
            // The roll is in [0, total weight). With weights 10 and 20 the ranges are 0..9 and
            // 10..29, and a roll of 12 ejects the second item.
            int randomCount = Random.Range(0, _randomMaxCount);

            for (int j = 0; j < _boxCount; j++)
            {
                // The ranges are contiguous and don't overlap, so at most one entry matches each
                // roll. A zero weight gives an empty range that never matches.
                if (randomCount >= rItem[j].probMin && randomCount <= rItem[j].probMax)
                {
                    EjectItem2D(rItem[j].itemID, go.transform);
                }
            }



        }

    }

    int GetDropNum()
    {
        int drop = 0;
        // The +1 makes lootMax inclusive, because the int Random.Range excludes its maximum.
        drop = Random.Range(BF_Singleton<BF_Table>.Instance.GetTblPlanet(_current).lootMin, BF_Singleton<BF_Table>.Instance.GetTblPlanet(_current).lootMax + 1);



        return drop;
    }

    void EjectItem2D(int itemID, Transform t0)
    {

        string prefabNameStr = BF_Singleton<BF_Table>.Instance.GetTblItem(itemID).prefabName;
        GameObject itemPrefab = Singleton<ObjectPool>.Instance.PopFromPool(prefabNameStr);

        if (itemPrefab && t0)
        {
            // The landing x is an integer from -2 to 2 and y a float from -1 to 0. _targetPos is
            // overwritten on every drop.
            int itemX = Random.Range(-2, 3);
            float itemY = Random.Range(-1.0f, 0.0f);
            _targetPos = new Vector3(itemX, itemY, 0.5f);

            // The item starts at (0, 3, 0.5). SetActive comes last because G2_Bullet01.OnEnable
            // turns the object toward _target, so the target must already be set.
            itemPrefab.transform.position = new Vector3(0, 3, 0.5f);
            itemPrefab.GetComponent<G2_ItemLoot>().itemID = itemID;
            itemPrefab.GetComponent<G2_ItemLoot>().poolItemName = prefabNameStr;
            itemPrefab.GetComponent<G2_Bullet01>()._target = _targetPos;

            itemPrefab.SetActive(true);
        }
    }
}
