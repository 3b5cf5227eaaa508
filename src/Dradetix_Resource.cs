/*
 * Sprite counterpart of the prefab registry: Awake adds the inspector sprites to a static
 * name-keyed dictionary, and lookups return null for unknown names.
 */
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------------------------

public class Dradetix_Resource : MonoBehaviour 
{ 
	public List<Sprite> spritePool = new List<Sprite>();
	static Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();


	void Awake()
	{
		for(int i = 0, cnt = spritePool.Count; i < cnt; i++)
		{
			sprites.Add(spritePool[i].name, spritePool[i]);
		}
	}

	public static Sprite GetSprite(string name)
	{
		Sprite sp = null;
		sprites.TryGetValue(name, out sp);
		return sp;
	}

	public static Sprite GetRandomSprite()
	{
		// Integer Random.Range excludes 5, so sprite keys "1" to "4" are drawn.
		int randomValue = Random.Range(1, 5);
		string k = randomValue.ToString("N0");

		Sprite sp = null;

		sprites.TryGetValue(k, out sp);
		return sp;
	}
}
