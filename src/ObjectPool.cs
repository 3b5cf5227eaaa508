using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------------------------
// 오브젝트 풀: 이름마다 프리팹 하나, 쉬고 있는 인스턴스를 돌려준다
//---------------------------------------------------------------------

[System.Serializable]
public class PoolItem
{
    public string name;
    public GameObject prefab;
}

public class ObjectPool : Singleton<ObjectPool>
{
    public List<PoolItem> poolItems = new List<PoolItem>();

    Dictionary<string, Stack<GameObject>> _pool = new Dictionary<string, Stack<GameObject>>();

    /// <summary>
    /// Hands out an inactive instance; a new one is made when none is free. The caller places it
    /// and activates it.
    /// </summary>
    public GameObject PopFromPool(string name)
    {
        Stack<GameObject> free;
        if (_pool.TryGetValue(name, out free))
        {
            while (free.Count > 0)
            {
                GameObject go = free.Pop();
                if (go != null)
                    return go;
            }
        }

        PoolItem item = poolItems.Find(p => p.name == name);
        if (item == null)
            return null;

        GameObject obj = Instantiate(item.prefab);
        obj.SetActive(false);
        return obj;
    }

    public void PushToPool(string name, GameObject go)
    {
        go.SetActive(false);

        Stack<GameObject> free;
        if (!_pool.TryGetValue(name, out free))
        {
            free = new Stack<GameObject>();
            _pool[name] = free;
        }
        if (!free.Contains(go))
            free.Push(go);
    }
}
