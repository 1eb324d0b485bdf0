// Stand-in for the Unity Ads SDK 1.x (UnityEngine.Advertisements): no network; a shown ad finishes at once and is counted in Host.adsShown.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause { get; set; }
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }

		public static void Initialize(string pGameId, bool pTestMode = false)
		{
			isInitialized = true;
		}

		public static bool isReady(string pZoneId = null)
		{
			return isInitialized;
		}

		public static void Show(string pZoneId = null, ShowOptions pOptions = null)
		{
			ShowResult xResult = ShowResult.Failed;
			if (isReady(pZoneId))
			{
				Host.adsShown++;
				xResult = ShowResult.Finished;
			}
			if (pOptions != null && pOptions.resultCallback != null)
				pOptions.resultCallback(xResult);
		}
	}
}
