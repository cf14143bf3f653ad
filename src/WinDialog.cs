using UnityEngine;

/// <summary>
/// The win dialog; after an interstitial closes it shows its rate message and its home-or-continue message.
/// </summary>
public class WinDialog : MonoBehaviour
{
	public GameObject rateMsg;

	public GameObject homeOrContinueMsg;

	public void ShowRateAndHomeOrContinueMsg()
	{
		this.rateMsg.SetActive(true);
		this.homeOrContinueMsg.SetActive(true);
	}
}
