using ElbeRix.Monetization;
using UnityEngine;

/// <summary>
/// Consent dialog: OpenDialog opens a copy of the canvas prefab on the data-disable or block dialog, as the ad
/// manager's state asks, and each handler hands the answer to the ad manager. The handlers are virtual, so a
/// subclass can change them.
/// </summary>
public class ConsentDialog : MonoBehaviour
{
	public virtual void OpenDialog(AdManagers _adManager)
	{
		this.adManager = _adManager;
		this.canvas = Object.Instantiate<Transform>(this.consentDialogCanvasPrefab).GetComponent<ConsentDialogCanvas>();
		if (this.adManager.adManagerState == AdManagerState.restrictedByGDPR)
		{
			this.canvas.OpenDataDisableDialog(this);
		}
		else
		{
			this.canvas.OpenBlockDialog(this);
		}
	}

	public virtual void HandleDataDisableConsentNo()
	{
		this.adManager.HandleDataDisableConsentNo();
	}

	public virtual void HandleDataDisableConsentYes()
	{
		this.adManager.HandleDataDisableConsentYes();
	}

	public virtual void HandleBlockConsentNo()
	{
		this.adManager.HandleBlockConsentNo();
	}

	public virtual void HandleBlockConsentYes()
	{
		this.adManager.HandleBlockConsentYes();
	}

	public Transform consentDialogCanvasPrefab;

	[HideInInspector]
	public ConsentDialogCanvas canvas;

	[HideInInspector]
	public AdManagers adManager;
}
