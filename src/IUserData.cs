/// <summary>
/// Plain data holder for a player's profile and progress. InitUserData resets level, gold and exp
/// to a new player's values, and SetUserNickName falls back to "guest".
/// </summary>
public class IUserData
{
	public string platformId;
	public string platformName;
	public string nickName;
	public int level;
	public double gold;
	public int exp;

	public int maxLevel = 3;
	public int maxExp = 100;

	public IUserData ()
	{
	}

	public void InitUserData ()
	{
		level = 1;
		gold = 0;
		exp = 0;
	}

	public void SetUserNickName (string _nickName = "guest")
	{
		nickName = _nickName;
	}
}
