// Stand-in for the Unity Ads service: ads are ready at once and every ad is watched to its end.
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
		public static bool isInitialized { get { return true; } }
		public static bool IsReady() { return true; }
		public static void Show(ShowOptions options) { options.resultCallback(ShowResult.Finished); }
	}
}
