using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// A dialog made at run time: its title, text and button captions. The first button runs action,
/// every other button its entry of buttonActions (null: it only closes the dialog).
/// </summary>
public class DynamicDialog
{
	public delegate void Action();

	public string title;

	public string text;

	public List<string> buttons;

	public List<UnityAction> buttonActions;

	public DynamicDialog.Action action;

	/// <summary>
	/// When set, the other dialogs are hidden before this one shows.
	/// </summary>
	public bool hideAllDialogs;
}
