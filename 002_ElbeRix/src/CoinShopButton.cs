using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class CoinShopButton : MonoBehaviour
{
	private enum State
	{
		free,
		video,
		buy,
	}

	private int second;

	[SerializeField]
	private CoinManager manager;
	[SerializeField]
	private State state;

	[SerializeField]
	private UnityEngine.UI.Text iconText;
	[SerializeField]
	private UnityEngine.UI.Text priceText;
	[SerializeField]
	private UnityEngine.UI.Text cooldownText;

	[SerializeField]
	private InAppManager.TYPE_INAPP idInap;

	[SerializeField]
	private int minute;
	[SerializeField]
	private int money;

	[SerializeField]
	private GameObject button;
	[SerializeField]
	private GameObject cooldown;

	private IEnumerator routine;

	private bool initialized;

	void OnEnable()
	{
		if (this.CheckTime())
		{
			this.button.SetActive(true);
			this.cooldown.SetActive(false);

			if (this.routine != null)
			{
				this.StopCoroutine(this.routine);
			}
		}
		else
		{
			this.button.SetActive(false);
			this.cooldown.SetActive(true);
		}
	}

	/// <summary>
	/// Returns whether the reward is ready. When it is not, this also starts a countdown coroutine,
	/// so every call can start another one.
	/// </summary>
	public bool CheckTime()
	{
		TimeSpan ts = DateTime.Now - new DateTime(2011, 1, 1);
		TimeSpan tsSaved = new TimeSpan(0, minute, 0);
		TimeSpan ts2Send = ts - tsSaved;

		// TimeSpan.Minutes is the 0–59 minutes component, not the total minutes.
		if (ts2Send.Minutes >= minute)
		{
			return true;
		}
		else
		{
			if ((minute - ts2Send.Minutes) > 0)
			{
				this.second = ((minute - ts2Send.Minutes) * 60);
				this.routine = this.Cooldown(this.second % 60);
				this.StartCoroutine(this.routine);
			}

			return false;
		}
	}

	IEnumerator Cooldown(int get)
	{
		for (var j = get; j >= 0; --j)
		{
			for (var i = 59; i >= 0; --i)
			{
				yield return new WaitForSeconds(1);

				// Pads both fields to two digits, so j = 5 and i = 7 show "05:07". The text first
				// changes after one second.
				this.cooldownText.text = (j <= 9 ? "0" + j : "" + j) + ":" + (i <= 9 ? "0" + i : "" + i);
				if (i - 1 <= 0 && j - 1 >= 0)
				{
					this.button.SetActive(true);
					this.cooldown.SetActive(false);
					yield break;
				}
			}
		}
	}

	public void ClaimFree()
	{
	}

	/// <summary>
	/// In the buy state this method does nothing, because purchases go through ButtonBuy.
	/// </summary>
	public void ButtonWatchVideo()
	{
		if (this.state == State.free)
		{
			this.ClaimFree();
		}
		else if (this.state == State.video)
		{
			// Coins are granted only from inside the ad callback.
			Utility.ActionAdmob(AdsManager.TYPEADS.V4000_VIP_GOLD, delegate
			{
				this.manager.MoreCoin(money);
			});
		}
	}

	public void ButtonBuy()
	{
		// Coins are added only when the purchase succeeds, but Activate runs either way to refresh
		// the notification.
		InAppManager.InappEmpty empty = delegate (bool result)
		{
			if (result)
			{
				this.manager.MoreCoin(money);
			}
			this.manager.Activate(true);
		};
		GlobalProperties.Instance.InappManager.BuyProductIDItem(idInap, empty);
	}
}
