using UnityEngine;
using UnityEngine.UI;

public class OutfitTextPropertyDisplayer : OutfitPropertyDisplayer
{
	public override string PropertyName()
	{
		return null;
	}

	public override void ShowProperty(bool show)
	{
	}

	public override void SetPropertyValue(float value)
	{
	}

	public OutfitTextPropertyDisplayer()
	{
	}

	/// <summary>
	/// Unity serializes this public field. Each displayer names the one outfit property it shows.
	/// </summary>
	public string propertyName;

	public Text propertyValueText;

	public Image propertyIcon;
}
