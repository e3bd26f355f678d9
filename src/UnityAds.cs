using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity Ads, the last fallback, reached through UnityAds.unityads.
/// </summary>
public class UnityAds : MonoBehaviour
{
	public static UnityAds unityads;

	void Start ()
	{
		unityads = this;
		Advertisement.Initialize (AdsIds.unityId);
	}

	public void ShowAds ()
	{
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}
}
