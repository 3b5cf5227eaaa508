/*
 * Runs one pooled row of an exploration result list. Set fills its icon, label and amount. While
 * the row is enabled, it sends itself back to the "ExplorationResult" pool whenever the close
 * event fires.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ResultData
{
	public Image _icon;
	public Text _text;
	public Text _Amount_text;
}

public class G2_ExplorationResult : MonoBehaviour 
{
	public Image	_icon;
	public Text		_text;
	public Text		_Amount_text;
	
	public void Set(string iconName,string text,int amount)
	{
		_icon.sprite		= Dradetix_Resource.GetSprite(iconName);
		_text.text			= text;
		_Amount_text.text	= amount.ToString();
	}

	void OnEnable()
	{
		EventManager.OnExpResultColse += new EventManager.ExpResultColse (DestoryObject);

	}
	
	void OnDisable()
	{
		EventManager.OnExpResultColse -= new EventManager.ExpResultColse (DestoryObject);
	}

	/// <summary>
	/// Every enabled row is subscribed to the same event, so one close empties the whole list at
	/// once.
	/// </summary>
	void DestoryObject()
	{
		Singleton<ObjectPool>.Instance.PushToPool("ExplorationResult", gameObject);
	}

}
