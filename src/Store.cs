using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 0's store screen, which shows the player's coins.
/// </summary>
public class Store : MonoBehaviour
{
	public static Store storeScript;
	public Text coinsText;

	void Start ()
	{
		storeScript = this;
		UpdateStore ();
	}

	public void UpdateStore ()
	{
		coinsText.text = PlayerRManager.player.coins.ToString ();
	}
}
