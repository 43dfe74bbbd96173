// Stand-in for the Unity ad service, not the service: Show plays no ad, tells it on the console and
// hands the result callback showResult, which says the ad failed unless a test sets it.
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
		public static ShowResult showResult = ShowResult.Failed;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("Advertisement.Show: no ad is played by the stand-in; result " + showResult);
			showOptions.resultCallback?.Invoke(showResult);
		}
	}
}
