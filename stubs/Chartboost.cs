// Stand-in for the Chartboost SDK: no network; caching is at once while hasAds is on.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();

		public override string ToString ()
		{
			return "Default";
		}
	}

	public static class Chartboost
	{
		/// <summary>
		/// This switch exists only in this stub and has no counterpart in the Chartboost SDK.
		/// </summary>
		public static bool hasAds = true;
		static HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static bool hasInterstitial (CBLocation location)
		{
			return cached.Contains (location);
		}

		public static void cacheInterstitial (CBLocation location)
		{
			if (hasAds) {
				cached.Add (location);
			} else {
				cached.Remove (location);
			}
		}

		public static void showInterstitial (CBLocation location)
		{
			if (cached.Remove (location)) {
				Console.WriteLine ("Chartboost interstitial " + location + " shown");
			}
		}

		public static void showRewardedVideo (CBLocation location)
		{
			if (hasAds) {
				Console.WriteLine ("Chartboost rewarded video " + location + " shown");
			}
		}
	}
}
