// Stand-in of the ad service (not the real one): nothing is shown. Show answers Finished, as a viewer
// who watches to the end, unless the host set another result for it to give.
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
        private static bool initialized;

        /// <summary>Set by the host: the result the next videos give.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool isSupported { get { return true; } }
        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady(string zoneId) { return initialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            options.resultCallback(result);
        }

        internal static void Reset()
        {
            initialized = false;
            result = ShowResult.Finished;
        }
    }
}
