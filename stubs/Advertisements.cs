// Stand-in for Unity Ads (UnityEngine.Advertisements), not the ad service: no ad is fetched or
// played; once initialized an ad counts as ready and a shown ad is answered as finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;

		public static void Initialize(string gameId, bool testMode)
		{
			Debug.Log("Advertisement.Initialize " + gameId + " test " + testMode);
			isInitialized = true;
		}

		public static bool IsReady()
		{
			return isInitialized;
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Advertisement.Show " + placementId);
			options.resultCallback(IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
