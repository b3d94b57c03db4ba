// Stand-in for the rewarded video ads service (UnityEngine.Advertisements): no network; an ad finishes when the service was initialised, and fails when it was not.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported => true;

        // Set by Initialize; the host may clear it, as a fresh start of the app does.
        public static bool isInitialized { get; set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
            Console.WriteLine($"rewarded {placementId} shown full screen: {result}");
            options.resultCallback(result);
        }
    }
}
