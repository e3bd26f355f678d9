// Stand-in for Google Mobile Ads (AdMob): no network; an ad is ready about 50 ms after LoadAd while hasAds is on.
using System;
using System.Threading;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public enum AdSize { Banner }

	public enum AdPosition { Bottom }

	public class AdMobAd
	{
		public static bool hasAds = true;
		protected string kind, id;
		bool loaded, destroyed;
		public event EventHandler<EventArgs> OnAdLoaded;

		public void LoadAd (AdRequest request)
		{
			new Thread (() => {
				Thread.Sleep (50);
				if (hasAds && !destroyed) {
					loaded = true;
					Print ("loaded");
					OnAdLoaded?.Invoke (this, EventArgs.Empty);
				}
			}) { IsBackground = true }.Start ();
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Destroy ()
		{
			destroyed = true;
			loaded = false;
		}

		public virtual void Show ()
		{
			loaded = false;
			Print ("shown");
		}

		protected void Print (string what)
		{
			Console.WriteLine ("AdMob " + kind + " " + id + " " + what);
		}
	}

	public class BannerView : AdMobAd
	{
		/// <summary>
		/// Size and position are ignored here, while the real BannerView uses them to size and
		/// place the banner.
		/// </summary>
		public BannerView (string adUnitId, AdSize size, AdPosition position)
		{
			kind = "banner";
			id = adUnitId;
		}

		public void Hide ()
		{
			Print ("hidden");
		}
	}

	public class InterstitialAd : AdMobAd
	{
		public InterstitialAd (string adUnitId)
		{
			kind = "interstitial";
			id = adUnitId;
		}
	}

	public class RewardBasedVideoAd : AdMobAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd { kind = "rewarded video" };
		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			id = adUnitId;
			LoadAd (request);
		}

		public override void Show ()
		{
			base.Show ();
			// Fires at once on Show here; the real SDK raises OnAdClosed only when the user closes
			// the video.
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
