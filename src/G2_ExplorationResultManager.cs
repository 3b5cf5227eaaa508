/*
 * Shows result rows one after another. Each Add starts a coroutine that waits _wait seconds, pops
 * an "ExplorationResult" row from the pool, parents it under the instance's transform and fills
 * it. _wait restarts at 0.25 on each enable and grows by 0.25 with each Add. Close raises the
 * event that sends the rows back to the pool.
 */
using UnityEngine;
using System.Collections;

public class G2_ExplorationResultManager : MonoBehaviour 
{
	public 	Transform 		_content;
	public static G2_ExplorationResultManager instance;
	
	public GameObject	_rttexture;

	float				_wait;
	void Awake()
	{
		instance = this;
	}
	
	void OnEnable()
	{
		_rttexture.SetActive(true);
		_wait = 0.25f;
	}
	
	void OnDisable()
	{
		_rttexture.SetActive(false);
	}

	public void useitem(int itemID)
	{
		ItemManager.ItemUse(itemID);
	}

	public void Close()
	{
		EventManager.SetOnExpResultColse();

	}

	public void Add(string icon,string msg ,int amount)
	{
		StartCoroutine (WaitSec2 (icon ,msg ,amount , _wait));
		// Example: three Adds after enabling wait 0.25, 0.5 and 0.75 seconds, so the rows appear a
		// quarter second apart.
		_wait += 0.25f;
	}

	IEnumerator WaitSec2(string icon,string msg,int amount, float sec)
	{
		yield return new WaitForSeconds (sec);
		GameObject notifyObject	= Singleton<ObjectPool>.Instance.PopFromPool("ExplorationResult");
		notifyObject.transform.SetParent(instance.transform);
		notifyObject.transform.gameObject.SetActive(true);
		notifyObject.transform.localScale = Vector3.one;
		notifyObject.transform.position = transform.position;
		G2_ExplorationResult notify =  notifyObject.GetComponent<G2_ExplorationResult> ();
		notify.Set (icon, msg, amount);
	}
}
