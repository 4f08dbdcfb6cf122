// Stand-in for Unity Ads (UnityEngine.Advertisements): there is no ad network here. An ad is ready
// once Initialize has been called, and Show prints instead of playing a video.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool initialized;

		public static void Initialize(string gameId) { initialized = true; }

		public static bool IsReady() { return initialized; }

		public static void Show() { Debug.Log("Unity Ads: video shown"); }
	}
}
