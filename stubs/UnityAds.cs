// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): every ad "plays" at once and finishes.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static string gameId { get; private set; }
		public static bool isSupported => true;
		public static void Initialize(string id) => gameId = id;
		public static bool isReady() => gameId != null;
		public static void Show(string zoneId, ShowOptions options) {
			Console.Out.WriteLine("[UnityAds] ad played: " + zoneId);
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
