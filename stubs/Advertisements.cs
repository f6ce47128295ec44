// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network is here, so no video is ever
// ready. Only a test's own call may make one ready and choose how it ends; the game and the host cannot.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		internal static bool ready;
		internal static ShowResult result = ShowResult.Failed;

		public static bool IsReady (string placementId) { return ready; }

		public static void Show (string placementId, ShowOptions options) {
			ShowResult ending = ready ? result : ShowResult.Failed;
			World.Trace ("video " + placementId + " shown: " + ending);
			options.resultCallback (ending);
		}
	}
}
