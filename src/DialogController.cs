using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The level's dialogs: every child of this object is one (the dynamic dialog, the level tutorial,
/// the shot tutorial...). The dynamic dialog shows a DynamicDialog's title, text and buttons.
/// </summary>
public class DialogController : SinglentonMonoBehaviour<DialogController>
{
	public GameObject dynamicDialog;

	public Text titleText;

	public Text messageText;

	public DialogButton[] buttons;

	public GameObject levelTutorial;

	/// <summary>
	/// Marks the enemy chosen by SetTargetByIndex.
	/// </summary>
	public Transform targetMarker;

	public bool hardMode;

	/// <summary>
	/// Shows the dialog's title, text and one button per caption (the spare buttons are hidden). A
	/// click closes the dialog, then runs that button's action: the first button the dialog's action.
	/// </summary>
	public void ShowDialog(DynamicDialog dialog)
	{
		if (dialog.hideAllDialogs)
		{
			this.HideAllDialogs(null);
		}
		this.titleText.text = dialog.title;
		this.messageText.text = dialog.text;
		for (int i = 0; i < this.buttons.Length; i++)
		{
			DialogButton button = this.buttons[i];
			button.buttonComponent.gameObject.SetActive(i < dialog.buttons.Count);
			button.buttonComponent.onClick.RemoveAllListeners();
			if (i >= dialog.buttons.Count)
			{
				continue;
			}
			button.buttonText.text = dialog.buttons[i];
			bool first = i == 0;
			DynamicDialog.Action firstAction = dialog.action;
			UnityAction buttonAction = dialog.buttonActions[i];
			button.buttonComponent.onClick.AddListener(delegate()
			{
				this.dynamicDialog.SetActive(false);
				if (first)
				{
					firstAction();
				}
				else if (buttonAction != null)
				{
					buttonAction();
				}
			});
		}
		this.dynamicDialog.SetActive(true);
	}

	/// <summary>
	/// Hides every dialog, then calls onHidden when one is given.
	/// </summary>
	public void HideAllDialogs(Callback onHidden)
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			base.transform.GetChild(i).gameObject.SetActive(false);
		}
		if (onHidden != null)
		{
			onHidden();
		}
	}

	public bool IsOpen<T>() where T : Component
	{
		T dialog = base.GetComponentInChildren<T>(true);
		return dialog != null && dialog.gameObject.activeSelf;
	}

	public void HideDialog<T>() where T : Component
	{
		base.GetComponentInChildren<T>(true).gameObject.SetActive(false);
	}

	public void HideLevelTutorial()
	{
		this.levelTutorial.SetActive(false);
	}

	/// <summary>
	/// Marks the enemy at that index of the level's remaining enemies as the target: the marker
	/// follows it.
	/// </summary>
	public void SetTargetByIndex(int index)
	{
		this.targetMarker.SetParent(CommonData.currentMyGame.enemies[index].transform, false);
		this.targetMarker.gameObject.SetActive(true);
	}
}
