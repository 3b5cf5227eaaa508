/*
 * Registers the inspector's prefabs in a static name-keyed dictionary on Awake; lookups return
 * null for unknown names.
 */
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------------------------

public class Dradetix_Prefeb : MonoBehaviour 
{ 
	public List<GameObject> prefebPool = new List<GameObject>();
	static Dictionary<string, GameObject> prefebs = new Dictionary<string, GameObject>();

	void Awake()
	{
		for(int i = 0, cnt = prefebPool.Count; i < cnt; i++)
		{
			// Dictionary.Add throws on duplicate names, including re-running Awake, as the
			// dictionary is static.
			prefebs.Add(prefebPool[i].name, prefebPool[i]);
		}
	}

	public static GameObject GetPrefeb(string name)
	{

		GameObject go = null;
		prefebs.TryGetValue(name, out go);
		return go;
	}

	public static GameObject GetRandomSprite()
	{
		// Integer Random.Range excludes 5, so keys "1" to "4" are drawn.
		int randomValue = Random.Range(1, 5);
		string k = randomValue.ToString("N0");

		GameObject go = null;

		prefebs.TryGetValue(k, out go);
		return go;
	}
}
