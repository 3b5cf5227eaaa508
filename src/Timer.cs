//---------------------------------------------------------------------
// 타이머
//---------------------------------------------------------------------

public class Timer
{
	float _elapedTime;
	float _limiTime;

	public Timer(float limitTime)
	{
		_elapedTime = 0;
		_limiTime = limitTime;
	}
	public void Update(float deltaTime)
	{
		// Elapsed time is capped at the limit: limit 2, elapsed 1.5, delta 1 gives 2.
		_elapedTime = UnityEngine.Mathf.Min(_elapedTime + deltaTime, _limiTime);
	}
	public bool IsTimeOut
	{
		get
		{
			// A limit of zero or less reports a timeout immediately.
			return _elapedTime >= _limiTime;
		}
	}

	public void Reset()
	{
		_elapedTime = 0;
	}
}
