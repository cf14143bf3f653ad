using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message dialog: SetText puts the message in its text, Show opens it.
/// </summary>
public class RootDialog : MonoBehaviour
{
	public Text messageText;

	public void SetText(string text)
	{
		this.messageText.text = text;
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
	}
}
