// Stand-in for the Chartboost ad SDK: it shows no ad, and prints one line where an interstitial would show.
using UnityEngine;

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) { }
		public static void showInterstitial(CBLocation location) => Host.Print("ad: an interstitial would show here (" + location + ")");
	}
}
