// The engine's part: creates the scene's scripts, wakes and starts them, then presses the game's buttons once each.
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

var loading = new Loading ();
var message = new ShowMessage { text = new Text () };
var store = new Store { coinsText = new Text () };
var playUI = new PlayUI { coinsText = new Text () };
var ads = new Ads ();
// Every Awake runs before any Start. Store and PlayUI read PlayerRManager.player in Start, and
// only PlayerRManager's Awake sets it.
MonoBehaviour[] scene = { new PlayerRManager (), loading, message, store, playUI, new UnityAds (), ads };
foreach (var script in scene) {
	script.SendMessage ("Awake");
}
foreach (var script in scene) {
	script.SendMessage ("Start");
}

// The loading screen is hidden from a background thread, so this polls for up to 5000 ms instead
// of reading the flag once.
SpinWait.SpinUntil (() => !loading.gameObject.activeSelf, 5000);
Console.WriteLine ("Loading screen hidden: " + !loading.gameObject.activeSelf);

ads.showAllAds ();
ads.showAllAds ();

ads.loadAdMobRewardVideo ();
// This asks right after the load call, before the stub's ad is ready, so this first attempt
// reports false.
Console.WriteLine ("Rewarded video shown: " + ads.ShowAdMobRewardVideo ());
SpinWait.SpinUntil (() => ads.rewardBasedVideo.IsLoaded (), 5000);
Console.WriteLine ("Rewarded video shown: " + ads.ShowAdMobRewardVideo ());
Console.WriteLine ("Message: " + message.text.text + "; store coins: " + store.coinsText.text);

// Only the active build index changes. The tests expect the next reward to update the play
// screen's coins text instead of the store's.
SceneManager.LoadScene (1);
SpinWait.SpinUntil (() => ads.rewardBasedVideo.IsLoaded (), 5000);
Console.WriteLine ("Rewarded video shown: " + ads.ShowAdMobRewardVideo ());
Console.WriteLine ("Play screen coins: " + playUI.coinsText.text);

ads.hideAdmob ();
ads.displayAdmob ();
