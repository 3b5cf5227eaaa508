/*
 * On each tick of the every-second event, copies the exploration tab's counters onto two
 * sub-badges. The exploration badge shows while _numExploration is above zero, and the collection
 * badge while _numCollect is above zero.
 */
using UnityEngine;

public class G2_ExplorationSubNotify : MonoBehaviour 
{
	public 	G2_ExplorationNotify	_tabNotify;
	public 	GameObject				_collectionSubNotify;
	public 	GameObject				_exporationSubNotify;
	void OnEnable()
	{
		EventManager.OnCheckEverySecound += new EventManager.CheckEverySecound (Check);
	}
	void OnDisable()
	{
		EventManager.OnCheckEverySecound -= new EventManager.CheckEverySecound (Check);
	}
	void Check()
	{
		if(_tabNotify.GetComponent<G2_ExplorationNotify>()._numExploration > 0)
		{
			_exporationSubNotify.SetActive(true);
		}
		else
		{
			_exporationSubNotify.SetActive(false);
		}
		
		if(_tabNotify.GetComponent<G2_ExplorationNotify>()._numCollect > 0)
		{
			_collectionSubNotify.SetActive(true);
		}
		else
		{
			_collectionSubNotify.SetActive(false);
		}
	}
}
