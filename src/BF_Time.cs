/*
 * Records when data was last saved and measures the time since then. SaveSaveTime writes the
 * current time, read from UnbiasedTime, as text through BF_PlayerPrefs. DoElapsedTime reads that
 * text back and subtracts it from a fresh reading, and both paths refresh the shared nowDateTime.
 */
using System;
using UnityEngine;


public static class BF_Time
{
	/// <summary>
	/// Set to DateTime.Now when the class initializes, then replaced on every GetNowDateTime call.
	/// </summary>
	public static DateTime nowDateTime = DateTime.Now;

	private static string mSaveTimeName = "BF_SaveTime";
	private static string mSaveTime = string.Empty;

	public static void SaveSaveTime()
	{
		BF_PlayerPrefs.SetString(mSaveTimeName, GetNowDateTime().ToString());
	}

	public static string LoadSaveTime()
	{
		mSaveTime = string.Empty;
		mSaveTime = BF_PlayerPrefs.GetString(mSaveTimeName, mSaveTime);
		return mSaveTime;
	}

	public static DateTime GetNowDateTime(bool _isServerTime = false)
	{
        nowDateTime = UnbiasedTime.Instance.Now();

        return nowDateTime;
    }

	public static double DoElapsedTime (double _CompareTime = 0)
    {
        // With no save time stored yet, no time has passed.
        string _saveTime = LoadSaveTime();
        // DateTime.Parse throws if the stored text cannot be read as a date.
        TimeSpan _elapsedTime = _saveTime == string.Empty ? TimeSpan.Zero : GetNowDateTime () - DateTime.Parse(_saveTime);

        // With _CompareTime at 0 the elapsed seconds are returned. Otherwise the remaining seconds
        // are returned, floored at 0: 300 with 120 elapsed gives 180, and 300 with 400 elapsed
        // gives 0.
        if (_CompareTime == 0)
            return _elapsedTime.TotalSeconds;
        else
        {
            if (_CompareTime < _elapsedTime.TotalSeconds)
                _CompareTime = 0;
            else
                _CompareTime -= _elapsedTime.TotalSeconds;
        }
        
        return _CompareTime;
    }   
}
