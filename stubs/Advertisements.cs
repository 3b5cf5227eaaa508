// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ads are fetched or shown.
// Initialize makes the placements ready; Show reports Finished, or Failed before Initialize.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        /// <summary>What the next shown ad reports; a test may set it.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isSupported { get { return true; } }
        public static bool isShowing { get; private set; }
        public static bool isInitialized { get { return initialized; } }
        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady() { return initialized; }
        public static bool IsReady(string placementId) { return initialized; }
        public static void Show() { Show(null, null); }
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = initialized ? nextResult : ShowResult.Failed;
            nextResult = ShowResult.Finished;
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
        /// <summary>Forgets the initialization, for a fresh start.</summary>
        public static void Reset() { initialized = false; nextResult = ShowResult.Finished; }
    }
}
