/*
 * On each tick of the every-second event, shows the lab sub-badge while the tab's _num is above
 * zero and the enchant sub-badge while its _enchant flag is set.
 */
using UnityEngine;

public class G2_LabSubNofity : MonoBehaviour 
{
	public 	G2_LabNotify	_tabNotify;
	public 	GameObject		_labSubNotify;
	public 	GameObject		_enchantSubNotify;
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
		if(_tabNotify.GetComponent<G2_LabNotify>()._num > 0)
		{
			_labSubNotify.SetActive(true);
		}
		else
		{
			_labSubNotify.SetActive(false);
		}

		if(_tabNotify.GetComponent<G2_LabNotify>()._enchant)
		{
			_enchantSubNotify.SetActive(true);
		}
		else
		{
			_enchantSubNotify.SetActive(false);
		}
	}
}
