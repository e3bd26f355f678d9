using UnityEngine;

/// <summary>
/// The loading screen, hidden once the first interstitial has loaded.
/// </summary>
public class Loading : MonoBehaviour
{
	public static Loading loadScript;

	void Awake ()
	{
		loadScript = this;
	}

	public void HideLoadingDeleay ()
	{
		Invoke ("HideLoading", 0.5f);
	}

	void HideLoading ()
	{
		gameObject.SetActive (false);
	}
}
