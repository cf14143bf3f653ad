/*
 * Shows the notification while either of the first two coin-shop buttons has its reward ready,
 * rechecking on Awake, Activate and Accept, and passes granted coins to the shop manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinManager : MonoBehaviour
{
	[SerializeField]
	private ShopManager shopManager;
	[SerializeField]
	private CoinShopButton[] coinShopButtons;

	[SerializeField]
	private RectTransform grid;
	[SerializeField]
	private Text claimText;

	public GameObject notification;

	private int money;

	void Awake()
	{
		if (this.notification != null)
		{
			this.notification.SetActive(false);
		}
		this.claimText.text = "CLAIM";

		this.CheckTime();
	}

	public void Activate(bool activate)
	{
		this.CheckTime();
	}

	public void CheckTime()
	{
		// With ||, button 1 is not checked, nor its countdown restarted, when button 0 is ready.
		if ((this.coinShopButtons[0].CheckTime() || this.coinShopButtons[1].CheckTime()))
		{
			if (this.notification != null)
			{
				this.notification.SetActive(true);
			}
		}
		else
		{
			if (this.notification != null)
			{
				this.notification.SetActive(false);
			}
		}
	}

	public void MoreCoin(int amount)
	{
		this.shopManager.cashCoin(amount);
	}

	public void Accept()
	{
		this.Activate(false);
	}
}
