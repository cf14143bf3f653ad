using UnityEngine;

/// <summary>
/// Base canvas for two flows, data-disable and block. Each flow has a consent group, a yes group
/// and a no group. Every handler here is an empty virtual.
/// </summary>
public class ConsentDialogCanvas : MonoBehaviour
{
	public virtual void OpenDataDisableDialog(ConsentDialog _dialog)
	{
	}

	public virtual void HandleDataDisableConsentNoClick()
	{
	}

	public virtual void HandleDataDisableConsentYesClick()
	{
	}

	public virtual void HandleDataDisableYesOkClick()
	{
	}

	public virtual void HandleDataDisableNoOkClick()
	{
	}

	public virtual void OpenBlockDialog(ConsentDialog _dialog)
	{
	}

	public virtual void HandleBlockConsentNoClick()
	{
	}

	public virtual void HandleBlockConsentYesClick()
	{
	}

	public virtual void HandleBlockYesOkClick()
	{
	}

	public virtual void HandleBlockNoOkClick()
	{
	}

	public GameObject canvasRoot;

	public GameObject dataDisableConsentGroup;

	public GameObject dataDisableYesGroup;

	public GameObject dataDisableNoGroup;

	public GameObject blockConsentGroup;

	public GameObject blockYesGroup;

	public GameObject blockNoGroup;

	[HideInInspector]
	public ConsentDialog dialog;
}
