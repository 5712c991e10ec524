// Stand-in for the nend advertising plug-in (NendUnityPlugin): banner and interstitial ads that only print.
using System;

namespace NendUnityPlugin.AD {
	public class NendAdBanner : UnityEngine.MonoBehaviour {
		public bool shown;
		public void Show() { shown = true; Console.Out.WriteLine("[nend] banner shown"); }
		public void Hide() { shown = false; Console.Out.WriteLine("[nend] banner hidden"); }
	}

	public class NendAdInterstitial {
		public static NendAdInterstitial Instance { get; } = new NendAdInterstitial();
		public bool loaded;
		public int shownCount;
		public void Load(string apiKey, string spotId) => loaded = true;
		public void Show() { shownCount++; Console.Out.WriteLine("[nend] interstitial shown"); }
	}
}
