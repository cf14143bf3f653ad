using ElbeRix.Monetization;
using UnityEngine;

/// <summary>
/// Base consent dialog. Every handler is an empty virtual, so all behaviour comes from overrides.
/// </summary>
public class ConsentDialog : MonoBehaviour
{
	public virtual void OpenDialog(AdManagers _adManager)
	{
	}

	public virtual void HandleDataDisableConsentNo()
	{
	}

	public virtual void HandleDataDisableConsentYes()
	{
	}

	public virtual void HandleBlockConsentNo()
	{
	}

	public virtual void HandleBlockConsentYes()
	{
	}

	public Transform consentDialogCanvasPrefab;

	[HideInInspector]
	public ConsentDialogCanvas canvas;

	[HideInInspector]
	public AdManagers adManager;
}
