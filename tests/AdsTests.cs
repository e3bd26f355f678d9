/*
 * Runs the game's ad scripts against the stub SDKs and checks, through the console text the stubs
 * print, which network showed an ad and what coins the player got. xUnit builds a new instance for
 * every test, so the constructor redoes the scene each time. It resets the stubs' static switches,
 * routes Console output into a synchronized buffer, runs every Awake and then every Start, and
 * waits for the loading screen to hide. Shown keeps only the lines ending in " shown" and empties
 * the buffer, so each check sees only the ads shown since the previous one.
 */
using System;
using System.IO;
using System.Threading;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts the scene as the engine does; the code's state is static, so all stay in this one class.
/// </summary>
public class AdsTests
{
	Loading loading = new Loading ();
	ShowMessage message = new ShowMessage { text = new Text () };
	Store store = new Store { coinsText = new Text () };
	PlayUI playUI = new PlayUI { coinsText = new Text () };
	Ads ads = new Ads ();
	StringWriter output = new StringWriter ();

	public AdsTests ()
	{
		AdMobAd.hasAds = true;
		// Turning hasAds off before caching makes the stub remove any Chartboost interstitial an
		// earlier test left cached; hasAds is then turned back on, so every test starts with an
		// empty cache.
		Chartboost.hasAds = false;
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.hasAds = true;
		SceneManager.LoadScene (0);
		// Synchronized because the stubs print from background threads while the test reads the
		// same buffer.
		Console.SetOut (TextWriter.Synchronized (output));
		MonoBehaviour[] scene = { new PlayerRManager (), loading, message, store, playUI, new UnityAds (), ads };
		foreach (var script in scene) {
			script.SendMessage ("Awake");
		}
		// These counters are static and outlive a test, so they are reset here before any Start
		// runs.
		Ads.bFirst = true;
		Ads.showAdsCount = 0;
		foreach (var script in scene) {
			script.SendMessage ("Start");
		}
		// Construction fails if the loading screen is still active after 5000 ms.
		Assert.True (SpinWait.SpinUntil (() => !loading.gameObject.activeSelf, 5000));
	}

	string Shown ()
	{
		// Joins matches with '\n' and adds no trailing newline, so one shown ad equals its single
		// line and none gives "".
		string shown = string.Join ("\n", Array.FindAll (output.ToString ().Split ('\n'), line => line.EndsWith (" shown")));
		output.GetStringBuilder ().Clear ();
		return shown;
	}

	[Fact]
	public void StartUpCountsOnlyTheFirstInterstitialLoad ()
	{
		// The start-up load raises the count to 1, and a second interstitial load must leave it at
		// 1.
		Assert.Equal (1, Ads.showAdsCount);
		Assert.Contains ("AdMob banner YOUR_ADMOB_BANNER_ID loaded", output.ToString ());
		output.GetStringBuilder ().Clear ();
		ads.loadAdMobInterstitial ();
		Assert.True (SpinWait.SpinUntil (() => output.ToString ().Contains ("interstitial YOUR_ADMOB_INTERSTITIAL_ID loaded"), 5000));
		Assert.Equal (1, Ads.showAdsCount);
	}

	[Fact]
	public void ShowAllAdsSkipsRemoveAdsElseAdMobFirstAndCounts ()
	{
		// With bRemoveAds set, nothing may be shown and the count keeps its start-up value of 1.
		PlayerRManager.player.bRemoveAds = true;
		ads.showAllAds ();
		Assert.Equal ("", Shown ());
		Assert.Equal (1, Ads.showAdsCount);

		PlayerRManager.player.bRemoveAds = false;
		// Reset to 0 so the 1 checked below comes from this single call.
		Ads.showAdsCount = 0;
		ads.showAllAds ();
		Assert.Equal ("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID shown", Shown ());
		Assert.Equal (1, Ads.showAdsCount);
	}

	[Fact]
	public void GetShowAdsIndexNeitherShowsNorCountsThenIndexZeroIsChartboost ()
	{
		Ads.showAdsCount = 0;
		// Expects index 1 when the count is 0, and that reading the index leaves the count
		// unchanged.
		Assert.Equal (1, ads.getShowAdsIndex ());
		Assert.Equal (0, Ads.showAdsCount);
		// The cache was emptied in the constructor, so an interstitial is cached before index 0 is
		// shown.
		Chartboost.cacheInterstitial (CBLocation.Default);
		ads.ShowAllAdsByIndex (0);
		Assert.Equal ("Chartboost interstitial Default shown", Shown ());
	}

	[Fact]
	public void ShowAdMobInterstitialShowsTheReadySlotAndLoadsAnother ()
	{
		// The first show uses the interstitial loaded at start-up; the wait below lets a new one
		// load before the second show.
		ads.showAdMobInterstitial ();
		Assert.Equal ("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID shown", Shown ());
		Assert.True (SpinWait.SpinUntil (() => output.ToString ().Contains ("interstitial YOUR_ADMOB_INTERSTITIAL_ID loaded"), 5000));
		ads.showAdMobInterstitial ();
		Assert.Equal ("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID shown", Shown ());
	}

	[Fact]
	public void WithAdMobEmptyChartboostWhenCachedElseUnityAds ()
	{
		// With AdMob off nothing reloads, so the loop shows every interstitial still loaded and
		// stops at the first false; the last ad shown should then come from Unity Ads.
		AdMobAd.hasAds = false;
		while (ads.showAdMobInterstitialOnly ()) {
		}
		Assert.Equal ("Unity Ads video YOUR_UNITY_ADS_GAME_ID shown", Shown ().Split ('\n')[^1]);

		Chartboost.cacheInterstitial (CBLocation.Default);
		ads.showAdMobInterstitial ();
		Assert.Equal ("Chartboost interstitial Default shown", Shown ());
		Assert.Equal (0, Ads.rV);
		// The stub's showInterstitial removes the location from the cache, so true here means the
		// ad was cached again after being shown.
		Assert.True (Chartboost.hasInterstitial (CBLocation.Default));

		// Caching with Chartboost off removes the ad, leaving neither AdMob nor Chartboost able to
		// serve.
		Chartboost.hasAds = false;
		Chartboost.cacheInterstitial (CBLocation.Default);
		ads.showAdMobInterstitial ();
		Assert.Equal ("Unity Ads video YOUR_UNITY_ADS_GAME_ID shown", Shown ());
	}

	[Fact]
	public void ShowChartboostWhenCachedElseAdMob ()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
		ads.showChartboost ();
		Assert.Equal ("Chartboost interstitial Default shown", Shown ());
		Assert.True (Chartboost.hasInterstitial (CBLocation.Default));

		Chartboost.hasAds = false;
		Chartboost.cacheInterstitial (CBLocation.Default);
		ads.showChartboost ();
		Assert.Equal ("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID shown", Shown ());
		Assert.Equal (1, Ads.rV);
	}

	[Fact]
	public void OnlyVariantsAnswerWhetherTheyShowed ()
	{
		// Chartboost starts empty, so the first call is expected to fail; the second can succeed
		// only if the first call cached an ad.
		Assert.False (ads.showChartboostOnly ());
		Assert.True (ads.showChartboostOnly ());
		Assert.True (ads.showAdMobInterstitialOnly ());
		Assert.Equal ("Chartboost interstitial Default shown\nAdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID shown", Shown ());
	}

	[Fact]
	public void ShowChartboostTestShowsAChartboostAd ()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
		ads.showChartboostTest ();
		Assert.StartsWith ("Chartboost ", Shown ());
	}

	[Fact]
	public void RewardedVideoGivesCoinsInEitherScene ()
	{
		ads.loadAdMobRewardVideo ();
		// Asked before the stub's 50 ms load delay has passed, so nothing can be shown yet.
		Assert.False (ads.ShowAdMobRewardVideo ());
		Assert.True (SpinWait.SpinUntil (() => ads.rewardBasedVideo.IsLoaded (), 5000));
		Assert.True (ads.ShowAdMobRewardVideo ());
		Assert.Equal ("Get 5000 Coins!", message.text.text);
		Assert.Equal ("5000", store.coinsText.text);

		// In scene 1 the second reward brings the play screen to 10000, while the store text keeps
		// 5000 from scene 0.
		SceneManager.LoadScene (1);
		Assert.True (SpinWait.SpinUntil (() => ads.rewardBasedVideo.IsLoaded (), 5000));
		Assert.True (ads.ShowAdMobRewardVideo ());
		Assert.Equal ("10000", playUI.coinsText.text);
		Assert.Equal ("5000", store.coinsText.text);
	}

	[Fact]
	public void BannerHidesAndShows ()
	{
		output.GetStringBuilder ().Clear ();
		ads.hideAdmob ();
		ads.displayAdmob ();
		Assert.Equal ("AdMob banner YOUR_ADMOB_BANNER_ID hidden\nAdMob banner YOUR_ADMOB_BANNER_ID shown\n", output.ToString ());
	}
}
