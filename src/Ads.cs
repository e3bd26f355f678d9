/*
 * Manages a bottom AdMob banner, an AdMob rewarded video and three AdMob interstitial slots, with
 * Chartboost and a UnityAds helper as fallbacks. Start stores this component in the static ads
 * field, creates the banner and loads the first interstitial, whose first load event hides the
 * loading screen once. Show methods try the slots interstitial, interstitial2, interstitial0 in
 * that order, and showing one requests a fresh ad for another slot. When no slot is ready,
 * Chartboost or UnityAds fills in and interstitial0 is re-requested. showAllAds picks a network at
 * random but forces AdMob while no show has been counted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;
using System;

public class Ads : MonoBehaviour
{
	public const string BANNERID = "YOUR_ADMOB_BANNER_ID";
	public const string INTERSID = "YOUR_ADMOB_INTERSTITIAL_ID";
	/// <summary>
	/// Set in Start; other scripts reach this component through it.
	/// </summary>
	public static Ads ads;

	public GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;
	public static bool bFirst = true;
	/// <summary>
	/// Network choice: 0 means Chartboost and 1 means AdMob; showChartboost sets 1 when it falls
	/// back, and showAdMobInterstitial sets 0 when Chartboost fills in.
	/// </summary>
	public static int rV=-1;
	public static BannerView _bannerView;
	private static InterstitialAd interstitial;
	private static InterstitialAd interstitial2;
	private static InterstitialAd interstitial0;

	private static int show3Ads=-1;

	public static bool HasPlayedGame;
	public static bool LoadingAdsShowed;
	/// <summary>
	/// Raised by each showAllAds call and by the first interstitial load; while it is zero the
	/// network pick is forced to 1.
	/// </summary>
	public static int showAdsCount;

	// Use this for initialization
	void Start ()
	{
		ads = this;
		showAdmob ();
		loadAdMobInterstitial ();
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void loadAdMobRewardVideo(){
		
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		AdRequest request = new AdRequest.Builder ().Build ();
		rewardBasedVideo.LoadAd (request,AdsIds.admobRewardId);
	}
	/// <summary>
	/// The player gets 5000 coins.
	/// Scene 0 refreshes the store and any other scene refreshes the play screen. Another video is
	/// requested straight away so the next show can find one ready.
	/// </summary>
	public  void HandleRewardBasedVideoClosed (object sender, EventArgs args) {
		// The reward is granted on close, whether or not the video was watched to the end.
		PlayerRManager.player.coins += 5000;

		if (SceneManager.GetActiveScene().buildIndex == 0) {
			ShowMessage.msg.showMsg ("Get 5000 Coins!");
			Store.storeScript.UpdateStore ();
		}
		else {
			ShowMessage.msg.showMsg ("Get 5000 Coins!");
			PlayUI.playUIScript.updatePlayData ();
		}
		AdRequest request = new AdRequest.Builder ().Build ();
		rewardBasedVideo.LoadAd (request,AdsIds.admobRewardId);
	}
	public bool ShowAdMobRewardVideo(){
		// Returns false and starts a new load when no video is ready, so the caller can try again
		// later.
		if (rewardBasedVideo.IsLoaded ()) {
			Debug.Log ("ShowAdMobRewardVideoShowAdMobRewardVideoShowAdMobRewardVideo");
			rewardBasedVideo.Show();
			return true;
		} else {
			AdRequest request = new AdRequest.Builder ().Build ();
			rewardBasedVideo.LoadAd (request,AdsIds.admobRewardId);
			return false;
		}
	}
	public void showAdmob(){
		try	{
			_bannerView = new BannerView(BANNERID, AdSize.Banner, AdPosition.Bottom);

			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			// Load the banner with the request.
			_bannerView.LoadAd(request);
		}
		catch (System.Exception)
		{
		}
	}
	public void loadAdMobInterstitial(){
		// The old ad in this slot is destroyed before the slot is replaced.
		interstitial?.Destroy ();
		interstitial = new InterstitialAd(INTERSID);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		// Only this slot is hooked to HandleInterstitialLoaded2, which acts on the first load
		// alone.
		interstitial.OnAdLoaded += HandleInterstitialLoaded2;

	}
	public void loadAdMobInterstitial2(){
		interstitial2?.Destroy ();
		interstitial2 = new InterstitialAd(INTERSID);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial2.LoadAd(request);

	}
	private bool CheckInterstitialLoaded(){
		if (interstitial.IsLoaded()) {
			return true;
		}
		if (interstitial2 != null && interstitial2.IsLoaded()) {
			return true;
		}
		if (interstitial0 != null && interstitial0.IsLoaded()) {
			return true;
		}
		return false;
	}
	public void showAdMobInterstitial(){
		
		// Showing slot 1 refills slot 2, and showing slot 2 or slot 0 refills slot 1.
		if (interstitial.IsLoaded()) 
		{
			
			interstitial.Show();
			loadAdMobInterstitial2 ();
		}
		else if (interstitial2 != null && interstitial2.IsLoaded ()) {
			
			interstitial2.Show ();
			loadAdMobInterstitial ();
		} 
		else if (interstitial0 != null && interstitial0.IsLoaded ()) {
			
			interstitial0.Show ();
			loadAdMobInterstitial ();
		} 
		else {
			
			// No AdMob slot is ready: a cached Chartboost ad is preferred over UnityAds, then
			// Chartboost is re-cached and slot 0 is recreated.
			if (Chartboost.hasInterstitial(CBLocation.Default)) {
				Chartboost.showInterstitial (CBLocation.Default);
				rV = 0;
				
			} else {
				UnityAds.unityads.ShowAds ();
			}
			Chartboost.cacheInterstitial (CBLocation.Default);
			interstitial0?.Destroy ();
			interstitial0 = new InterstitialAd(INTERSID);
			AdRequest request = new AdRequest.Builder().Build();
			interstitial0.LoadAd(request);
		}
	}

	public void HandleInterstitialLoaded2 (object sender, EventArgs args){
		// bFirst is static, so the loading screen is hidden by this handler only once per app
		// session.
		if (bFirst) {
			bFirst = false;
			showAdsCount++;
			Loading.loadScript.HideLoadingDeleay();
		}
	}
	public  void HandleInterstitialLoaded (object sender, EventArgs args){

	}
	public void showAllAds(){
		if (PlayerRManager.player.bRemoveAds) {
			return;
		}
		// The integer Range excludes its upper bound, giving 0 or 1; with showAdsCount 0 the
		// result becomes 1.
		rV = UnityEngine.Random.Range (0, 2);
		if (showAdsCount == 0) {
			rV = 1;
		}

		switch (rV) {
		case 0:
			showChartboost ();
			break;
		case 1:
			showAdMobInterstitial ();
			break;
		default:
			showAdMobInterstitial ();
			break;
		}
		showAdsCount++;
	}
	public int getShowAdsIndex(){

		// Same pick as showAllAds, but it does not raise showAdsCount, so it keeps returning 1
		// until something else does.
		rV = UnityEngine.Random.Range (0, 2);
		if (showAdsCount == 0) {
			rV = 1;
		}
		return rV;
		
	}
	public void ShowAllAdsByIndex(int index){
		switch (index) {
		case 0:
			showChartboost ();
			break;
		case 1:
			showAdMobInterstitial ();
			break;
		default:
			showAdMobInterstitial ();
			break;
		}
	}
	public void showChartboostTest(){
		int i = UnityEngine.Random.Range (0, 2);
		if (i == 1) {
			Chartboost.showRewardedVideo (CBLocation.Default);
		} else {
			Chartboost.showInterstitial (CBLocation.Default);
		}
	}
	public void showChartboost(){
		
		// Starts an AdMob load if no slot is ready, so a fallback exists for later calls.
		if (!CheckInterstitialLoaded ()) {
			loadAdMobInterstitial ();
		}

		// With no cached Chartboost ad, control passes to the AdMob chain and rV is recorded as 1.
		if (!Chartboost.hasInterstitial (CBLocation.Default)) {			
			rV = 1;
			showAdMobInterstitial ();
			
		} else {
			Chartboost.showInterstitial (CBLocation.Default);
		}
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	/// <summary>
	/// Never tries Chartboost; returns false when no slot was ready, even though UnityAds is then
	/// shown and slot 0 is re-requested.
	/// </summary>
	public bool showAdMobInterstitialOnly(){

		if (interstitial.IsLoaded()) 
		{
			
			interstitial.Show();
			loadAdMobInterstitial2 ();
			return true;
		}
		else if (interstitial2 != null && interstitial2.IsLoaded ()) {
			
			interstitial2.Show ();
			loadAdMobInterstitial ();
			return true;
		} 
		else if (interstitial0 != null && interstitial0.IsLoaded ()) {
			
			interstitial0.Show ();
			loadAdMobInterstitial ();
			return true;
		} 
		else {
			interstitial0?.Destroy ();
			interstitial0 = new InterstitialAd(INTERSID);
			AdRequest request = new AdRequest.Builder().Build();
			interstitial0.LoadAd(request);


			UnityAds.unityads.ShowAds ();

			return false;
		}
	}
	/// <summary>
	/// Returns whether Chartboost showed an ad; unlike showChartboost it never falls back to AdMob.
	/// </summary>
	public bool showChartboostOnly(){
		
		bool shown = false;
		if (!CheckInterstitialLoaded ()) {
			loadAdMobInterstitial ();
		}
		
		if (Chartboost.hasInterstitial (CBLocation.Default)) {			
			Chartboost.showInterstitial (CBLocation.Default);
			shown = true;
		}
		Chartboost.cacheInterstitial (CBLocation.Default);
		return shown;
	}
	public void displayAdmob(){
		
		_bannerView.Show ();
		
	}


	public void hideAdmob(){
		
		_bannerView.Hide ();
		
	}

}
