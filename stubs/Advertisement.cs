// Stand-in for the ad service's SDK (UnityEngine.Advertisements): it shows no ad; it records that
// the service was started and with which game id.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        public static string gameId { get; private set; }

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
            isInitialized = true;
            Debug.Log("Ad service stand-in: initialised with game id " + gameId);
        }

        internal static void Clear() { isInitialized = false; gameId = null; }
    }
}
