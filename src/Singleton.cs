/*
 * Lazily finds a T in the scene with FindObjectOfType and caches it; yields null when none exists
 * and searches again on the next access.
 */
using UnityEngine;

//---------------------------------------------------------------------
// 싱글톤
//---------------------------------------------------------------------

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();
			}

			return _instance;
		}
	}
}
