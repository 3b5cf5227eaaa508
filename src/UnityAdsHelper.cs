/*
 * Wraps Unity Ads for a rewarded video placement. Start initializes the SDK where supported, then
 * publishes the static instance. Callers can wait in a coroutine until an ad is ready, show the
 * placement at once if ready, or get a callback reporting whether the video was watched to the
 * end; WaitForAd pauses game time while an ad is on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsHelper : MonoBehaviour
{
    private const string android_game_id = "YOUR_ANDROID_GAME_ID";
    private const string ios_game_id = "YOUR_IOS_GAME_ID";
    private const string rewarded_video_id = "rewardedVideo";

    public static UnityAdsHelper instance;

    bool isTestMode = false;

    public delegate void Callback<T>(T value);

    private void Start()
    {
        Initialize();
        // The instance is set after initialization, so it stays null until this object's Start has
        // run.
        instance = this;
    }

    void Initialize()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(android_game_id, isTestMode);
        }
    }

    public IEnumerator IsReadyAds()
    {
        // Polls once per frame with no time limit, then calls the parameterless Show rather than
        // the rewarded placement id.
        while (!Advertisement.IsReady(rewarded_video_id))
        {
            yield return null;
        }
        Advertisement.Show();
    }

    public bool IsReady()
    {
        if (Advertisement.IsReady(rewarded_video_id))
        {
            return true;
        }

        return false;
    }

    public IEnumerator WaitForAd()
    {
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;

        // Time scale 1, for example, becomes 0 during the ad and returns to 1 once isShowing turns
        // false, checked from the next frame on.
        yield return null;

        while (Advertisement.isShowing)
        {
            yield return null;
        }

        Time.timeScale = currentTimeScale;
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady(rewarded_video_id))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewarded_video_id, options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    public void PlayUnityVideoAd(Callback<bool> onVideoPlayed)
    {
        // Reports true only for Finished; Skipped, Failed and a placement that is not ready all
        // report false.
        if (Advertisement.IsReady(rewarded_video_id) == true)
        {
            Advertisement.Show(rewarded_video_id,
                new ShowOptions
                {
                    resultCallback = result =>
                    {
                        if (result == ShowResult.Finished)
                        {
                            onVideoPlayed(true);

                        }
                        else if (result == ShowResult.Skipped)
                        {
                            onVideoPlayed(false);
                        }
                        else if (result == ShowResult.Failed)
                        {
                            onVideoPlayed(false);
                        }
                    }
                }
            );
        }
		else
		{
			onVideoPlayed(false);
		}
    }
}
