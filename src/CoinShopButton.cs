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
	/// Returns whether the reward is ready. When it is not, this also starts a countdown coroutine
	/// in place of the one running before.
	/// </summary>
	public bool CheckTime()
	{
		// Whole minutes since the last claim, saved under FREE_MONEY_SHOP (never claimed: ready).
		TimeSpan sinceClaim = DateTime.Now - DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(DataString.FREE_MONEY_SHOP, "0")));
		int minutesPassed = (int)sinceClaim.TotalMinutes;

		if (minutesPassed >= minute)
		{
			return true;
		}
		else
		{
			if ((minute - minutesPassed) > 0)
			{
				// The countdown starts at the minutes left minus one, with 59 seconds.
				this.second = ((minute - minutesPassed) * 60);
				if (this.routine != null)
				{
					this.StopCoroutine(this.routine);
				}
				this.routine = this.Cooldown(this.second / 60 - 1);
				this.StartCoroutine(this.routine);
			}

			return false;
		}
	}

	IEnumerator Cooldown(int minutes)
	{
		for (var j = minutes; j >= 0; --j)
		{
			for (var i = 59; i >= 0; --i)
			{
				yield return new WaitForSeconds(1);

				// Pads both fields to two digits, so j = 5 and i = 7 show "05:07". The text first
				// changes after one second.
				this.cooldownText.text = (j <= 9 ? "0" + j : "" + j) + ":" + (i <= 9 ? "0" + i : "" + i);
				if (i <= 0 && j <= 0)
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
		PlayerPrefs.SetString(DataString.FREE_MONEY_SHOP, DateTime.Now.ToBinary().ToString());
		this.manager.MoreCoin(money);
		this.button.SetActive(false);
		this.cooldown.SetActive(true);
		this.CheckTime();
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
			// Coins are granted only from inside the ad callback, when the video was watched.
			AdsManager.Instance.showVideoReward(delegate (AdsManager.TYPEADS type)
			{
				if (type == AdsManager.TYPEADS.WATCH_SUCC)
				{
					this.manager.MoreCoin(money);
				}
			});
		}
	}

	public void ButtonBuy()
	{
		// Coins are added only when the purchase succeeds, but Activate runs either way to refresh
		// the notification.
		Action<bool> empty = delegate (bool result)
		{
			if (result)
			{
				this.manager.MoreCoin(money);
			}
			this.manager.Activate(true);
		};
		InAppManager.Instance.PurchaserInapp(InAppManager.GetInappEmpty(idInap).key_Inapp, empty);
	}
}
