/*
 * Displays one outfit property as text, naming it by propertyName; showing or hiding it toggles
 * its whole game object.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutfitTextPropertyDisplayer : OutfitPropertyDisplayer
{
	public override string PropertyName()
	{
		return this.propertyName;
	}

	public override void ShowProperty(bool show)
	{
		base.gameObject.SetActive(show);
	}

	public override void SetPropertyValue(float value)
	{
		// Default float formatting, unrounded and culture-dependent.
		this.propertyValueText.text = value.ToString();
	}

	public OutfitTextPropertyDisplayer()
	{
	}

	public string propertyName;

	public Text propertyValueText;

	public Image propertyIcon;
}
