/*
 * Runs a gift popup. It scales in when enabled. After a rewarded video ends in success, it unlocks
 * and equips outfitSelected, plays a pooled spawn effect, may show an interstitial ad, and then
 * scales out.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class GiftBoxPopup : MonoBehaviour
{
	private void OnEnable()
	{
		this.ScalePopup(true);
	}

	public void ScalePopup(bool inOrOut)
	{
		// true scales to 1 to show the popup; false scales to 0 to hide it.
		float endValue = (!inOrOut) ? 0 : 1;
		// SetUpdate(true) makes the tween ignore Time.timeScale, so the popup still animates while
		// the game is paused.
		base.transform.DOScale(endValue, 0.2f).SetUpdate(true);
	}

	public void ButtonWatchVideo()
	{
		AdsManager.Instance.showVideoReward(delegate(AdsManager.TYPEADS status)
		{
			// Any other status grants nothing, and the popup stays open.
			if (status == AdsManager.TYPEADS.WATCH_SUCC)
			{
				this.SuccessVideo();
			}
		});
	}

	private void SuccessVideo()
	{
		EffectParticle effectParticle = PoolingObject.Instance.Spawn(Res.Instance.spawnEffect, base.transform);
		TopBar.Instance.targetButton = this.group2;
		// outfitSelected is the id of an outfit of the outfit screen, which unlocks and equips it
		// (and shows it).
		MenuCanvas.instance.outfitCanvasManager.RewardOpenOutfit(this.outfitSelected);
		MenuCanvas.instance.outfitCanvasManager.RewardEquipOutfit(this.outfitSelected);
		effectParticle.Activate(default(Vector2));
		if (AdsManager.Instance.IsAdAvailable())
		{
			// The theme music is stopped before the interstitial ad plays.
			MasterAudio.StopAllOfSound("Theme");
			AdsManager.Instance.showIntertital();
		}
		this.ScalePopup(false);
	}

	public RectTransform group1;

	public RectTransform group2;

	public int outfitSelected;

	private RectTransform child;
}
