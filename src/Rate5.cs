using UnityEngine;

/// <summary>
/// The five-star rate popup; after an interstitial closes it shows its "No thanks" button.
/// </summary>
public class Rate5 : MonoBehaviour
{
	public GameObject noThanksButton;

	public void ShowNoThanks()
	{
		this.noThanksButton.SetActive(true);
	}
}
