// Stand-in for the Unity Ads service (UnityEngine.Advertisements): it reaches no server; a video
// is ready from the frame after Initialize and "plays" at once, ending Finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static int initializedFrame = -1;

		public static bool isSupported { get { return true; } }
		public static bool allowPrecache { get; set; }

		public static void Initialize(string gameId, bool testMode)
		{
			initializedFrame = Time.frameCount;
		}

		public static bool isReady()
		{
			return initializedFrame >= 0 && Time.frameCount > initializedFrame;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("Unity Ads: video played");
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
