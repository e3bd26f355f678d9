/// <summary>
/// Holds constant identifiers for AdMob banner, interstitial and rewarded units, Unity Ads and
/// Chartboost, plus two package-name strings; Ads reads admobRewardId from here.
/// </summary>
public class AdsIds
{
	


	public const string admobBannerId = "YOUR_ADMOB_BANNER_ID";

	public const string admobFullId = "YOUR_ADMOB_INTERSTITIAL_ID";

	public const string admobRewardId = "YOUR_ADMOB_REWARDED_ID";


	public const string unityId = "YOUR_UNITY_ADS_GAME_ID";

	public const string chartboostAppId = "YOUR_CHARTBOOST_APP_ID";
	public const string chartboostAppSign = "YOUR_CHARTBOOST_APP_SIGNATURE";


	public const string game1 = "com.example.gameone";
	public const string game2 = "com.example.gametwo";

}
