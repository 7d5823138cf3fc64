// Stand-in for Unity Ads (an ad service): no video; once initialized, a shown ad reports Finished.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        /// <summary>The engine's ads service setting does this at start; Engine.Reset undoes it.</summary>
        public static void Initialize(string gameId)
        {
            isInitialized = true;
        }

        internal static void Reset()
        {
            isInitialized = false;
        }

        public static bool IsReady()
        {
            return isInitialized;
        }

        public static void Show(string zoneId = null, ShowOptions options = null)
        {
            options?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
