using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message to the player, reached through ShowMessage.msg.
/// </summary>
public class ShowMessage : MonoBehaviour
{
	public static ShowMessage msg;
	public Text text;

	void Awake ()
	{
		msg = this;
	}

	public void showMsg (string message)
	{
		text.text = message;
		gameObject.SetActive (true);
	}
}
