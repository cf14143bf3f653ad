using UnityEngine;

/// <summary>
/// Canvas for two flows, data-disable and block. Each flow has a consent group, a yes group and a no group:
/// opening a flow shows its consent group, a yes / no click shows that answer's group and hands the answer to
/// the dialog, and the answer group's ok closes the canvas. The handlers are virtual, so a subclass can change them.
/// </summary>
public class ConsentDialogCanvas : MonoBehaviour
{
	public virtual void OpenDataDisableDialog(ConsentDialog _dialog)
	{
		this.dialog = _dialog;
		this.canvasRoot.SetActive(true);
		this.dataDisableConsentGroup.SetActive(true);
		this.dataDisableYesGroup.SetActive(false);
		this.dataDisableNoGroup.SetActive(false);
	}

	public virtual void HandleDataDisableConsentNoClick()
	{
		this.dataDisableConsentGroup.SetActive(false);
		this.dataDisableNoGroup.SetActive(true);
		this.dialog.HandleDataDisableConsentNo();
	}

	public virtual void HandleDataDisableConsentYesClick()
	{
		this.dataDisableConsentGroup.SetActive(false);
		this.dataDisableYesGroup.SetActive(true);
		this.dialog.HandleDataDisableConsentYes();
	}

	public virtual void HandleDataDisableYesOkClick()
	{
		this.canvasRoot.SetActive(false);
	}

	public virtual void HandleDataDisableNoOkClick()
	{
		this.canvasRoot.SetActive(false);
	}

	public virtual void OpenBlockDialog(ConsentDialog _dialog)
	{
		this.dialog = _dialog;
		this.canvasRoot.SetActive(true);
		this.blockConsentGroup.SetActive(true);
		this.blockYesGroup.SetActive(false);
		this.blockNoGroup.SetActive(false);
	}

	public virtual void HandleBlockConsentNoClick()
	{
		this.blockConsentGroup.SetActive(false);
		this.blockNoGroup.SetActive(true);
		this.dialog.HandleBlockConsentNo();
	}

	public virtual void HandleBlockConsentYesClick()
	{
		this.blockConsentGroup.SetActive(false);
		this.blockYesGroup.SetActive(true);
		this.dialog.HandleBlockConsentYes();
	}

	public virtual void HandleBlockYesOkClick()
	{
		this.canvasRoot.SetActive(false);
	}

	public virtual void HandleBlockNoOkClick()
	{
		this.canvasRoot.SetActive(false);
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
