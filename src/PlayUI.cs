using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play screen, which shows the player's coins.
/// </summary>
public class PlayUI : MonoBehaviour
{
	public static PlayUI playUIScript;
	public Text coinsText;

	void Start ()
	{
		playUIScript = this;
		updatePlayData ();
	}

	public void updatePlayData ()
	{
		coinsText.text = PlayerRManager.player.coins.ToString ();
	}
}
