// Stand-in for Unity Ads (UnityEngine.Advertisements): once initialized an ad is ready unless the
// stand-in-only Advertisement.Ready is false; Show prints a line and the video finishes at once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool Ready = true;
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode = false) { isInitialized = true; }

		public static bool IsReady(string placementId = null) { return isInitialized && Ready; }

		public static void Show(string placementId = null, ShowOptions showOptions = null)
		{
			bool ready = IsReady(placementId);
			if (ready) Console.WriteLine("[Unity Ads] showing " + (placementId ?? "video"));
			if (showOptions != null && showOptions.resultCallback != null)
				showOptions.resultCallback(ready ? ShowResult.Finished : ShowResult.Failed);
		}

		internal static void Reset() { Ready = true; isInitialized = false; }
	}
}
