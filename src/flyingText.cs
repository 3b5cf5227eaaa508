/*
 * Pooled floating label: each activation copies the preset color, size and message into the
 * TextMesh, and once lifeTime elapses the timer is reset and the object returns to the pool under
 * poolItemName.
 */
using UnityEngine;

//---------------------------------------------------------------------
// 몬스터 HP에 보이는 텍스트 표시해주는 스크립트
//---------------------------------------------------------------------

public class flyingText : MonoBehaviour {

	public string   poolItemName = "flyingText";
	public TextMesh _textMesh;

	public float lifeTime = 1.0f;

	private Color   _tempColor;
	public float    _elapsedTime;
	private bool    _isInitialized;	
	public Color32  _color;
	public Vector3	_position;
	public string	_msg;
	public int		_size = 32;

	void OnEnable() 
	{
		OnFlyText();
	}

	private void OnFlyText()
	{
		_textMesh.color		= _color;
		_tempColor			= _color;
		_textMesh.fontSize	= _size;
		_textMesh.text		= _msg;
	}
	 


	void Update () 
	{
		if(GetTimer() > lifeTime)
		{
			SetTimer();
			Singleton<ObjectPool>.Instance.PushToPool(poolItemName, gameObject);
		}
	}

	float GetTimer()
	{
		// Adds this frame's delta and returns the new total, so every call advances the timer.
		return _elapsedTime += Time.deltaTime; 
	}

	void SetTimer()
	{
		_elapsedTime = 0;
	}
}
