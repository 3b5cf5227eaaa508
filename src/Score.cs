//---------------------------------------------------------------------
// 스코어
//---------------------------------------------------------------------

public class Score
{
	int _score;					// 현재 점수
	int _min;					// 최하 점수
	int _max = 1000;				// 최대 점수
	int _scoreMax = 999999;   	// 제한 점수

	public Score()
	{

	}

	/// <summary>
	/// 점수를 누적합니다.
	/// </summary>
	/// <param name="score">누적할 점수 값</param>
	public void Add(int score)
	{
		Assert(score);

		// Only the upper bound is enforced: 999,990 + 20 becomes 999,999. Negative amounts can
		// take the score below _min.
		_score += score;
		Clamp();
	}

	/// <summary>
	/// 0으로 초기화합니다.
	/// </summary>
	public void Clear()
	{
		_score = 0;
	}

	/// <summary>
	/// _scoreMax 이하로 점수를 제한합니다.
	/// </summary>
	private void Clamp()
	{
		_score = UnityEngine.Mathf.Min(_score, _scoreMax);
	}

	private bool Assert(int score)
	{
		if (_min <= score && score <= _max)
		{
			return true;
		}
		return false;
	}
}
