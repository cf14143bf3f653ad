using DarkTonic.MasterAudio;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Popup that offers an outfit in exchange for watching a rewarded video.
/// </summary>
public class GiftBoxPopup : MonoBehaviour
{
	private void OnEnable()
	{
		this.ScalePopup(true);
	}

	/// <summary>
	/// true scales to 1 and false to 0. SetUpdate(true) runs the tween on unscaled time, so it
	/// still plays when timeScale is 0.
	/// </summary>
	public void ScalePopup(bool inOrOut)
	{
		float endValue = (float)((!inOrOut) ? 0 : 1);
		base.transform.DOScale(endValue, 0.2f).SetUpdate(true);
	}

	public void ButtonWatchVideo()
	{
		AdsManager.ShowVideoRewarded(AdsManager.TYPEADS.gift, delegate(bool status)
		{
			this.SuccessVideo();
		});
	}

	private void SuccessVideo()
	{
		EffectParticle effectParticle = PoolingObject.Instance.Spawn(Res.Instance.spawnEffect, base.transform);
		TopBar.Instance.targetButton = this.group2;
		// outfitSelected must be a valid index into rewardOutfits. The outfit is unlocked and
		// equipped before the shop animation reads it.
		RewardManager.InstanceRewardOutfits.rewardOutfits[this.outfitSelected].isUnlocked = true;
		RewardManager.InstanceRewardOutfits.rewardOutfits[this.outfitSelected].isEquiping = true;
		effectParticle.Activate(default(Vector2));
		if (AdsManager.HasInterstitialAd())
		{
			// The theme music is stopped before the interstitial starts.
			MasterAudio.StopAllOfSound("Theme");
			AdsManager.ShowInterstitialAd(AdsManager.TYPEADS.lose, null);
		}
		Shop.Instance.HandleOnPurchaseAnimationComplete(this.outfitSelected);
		this.ScalePopup(false);
	}

	public RectTransform group1;

	public RectTransform group2;

	public int outfitSelected;

	private RectTransform child;
}
