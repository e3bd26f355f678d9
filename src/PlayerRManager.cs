using UnityEngine;

/// <summary>
/// The player's coins and purchases, reached through PlayerRManager.player.
/// </summary>
public class PlayerRManager : MonoBehaviour
{
	public static PlayerRManager player;
	public bool bRemoveAds;
	public int coins;

	void Awake ()
	{
		player = this;
	}
}
