/*
 * OutfitBarPropertyDisplayer shows an outfit property as a bar whose width is a share of the width
 * it had on first use. In integer mode that share is rounded to whole separations. Hiding the
 * property deactivates the whole object.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.UI;
using Il2CppDummyDll;

[Token(Token = "0x200015E")]
public class OutfitButtonHelper : MonoBehaviour
{
	[Token(Token = "0x4000670")]
	[FieldOffset(Offset = "0x18")]
	public GameObject buttonsRoot;

	[Token(Token = "0x60008B2")]
	[Address(RVA = "0x9A065C", Offset = "0x9A065C", VA = "0x9A065C")]
	public void SetButtonsTextPrice()
	{
	}
}
[Token(Token = "0x200015C")]
public class OutfitBarPropertyDisplayer : OutfitPropertyDisplayer
{
	[Token(Token = "0x4000666")]
	[FieldOffset(Offset = "0x18")]
	public string propertyName;

	[Token(Token = "0x4000667")]
	[FieldOffset(Offset = "0x20")]
	public float value;

	[Token(Token = "0x4000668")]
	[FieldOffset(Offset = "0x24")]
	public int separationsAmount;

	[Token(Token = "0x4000669")]
	[FieldOffset(Offset = "0x28")]
	public RectTransform propertyValueRect;

	[Token(Token = "0x400066A")]
	[FieldOffset(Offset = "0x30")]
	public Vector3 startSizeDelta;

	[Token(Token = "0x400066B")]
	[FieldOffset(Offset = "0x3C")]
	public OutfitBarPropertyDisplayer.FloatPropertyDrawerMode mode;

	[Token(Token = "0x400066C")]
	[FieldOffset(Offset = "0x40")]
	private bool initialized;

	[Token(Token = "0x60008AD")]
	[Address(RVA = "0x9A04C8", Offset = "0x9A04C8", VA = "0x9A04C8")]
	public void Initialize()
	{
		if (!this.initialized)
		{
			this.startSizeDelta = this.propertyValueRect.sizeDelta;
			this.initialized = true;
		}
	}

	[Token(Token = "0x60008AE")]
	[Address(RVA = "0x9A0508", Offset = "0x9A0508", VA = "0x9A0508", Slot = "4")]
	public override string PropertyName()
	{
		return this.propertyName;
	}

	[Token(Token = "0x60008AF")]
	[Address(RVA = "0x9A0510", Offset = "0x9A0510", VA = "0x9A0510", Slot = "5")]
	public override void ShowProperty(bool show)
	{
		base.gameObject.SetActive(show);
	}

	/// <summary>
	/// _value is the share of the bar (0 to 1): the bar's width is that share of its full width,
	/// in whole separations in integer mode.
	/// </summary>
	[Token(Token = "0x60008B0")]
	[Address(RVA = "0x9A0584", Offset = "0x9A0584", VA = "0x9A0584", Slot = "6")]
	public override void SetPropertyValue(float _value)
	{
		// Called here so the full width is captured before the first change, even if no caller ran
		// Initialize.
		this.Initialize();
		this.value = _value;
		// Example: with 5 separations, 0.47 gives Mathf.Round(2.35) = 2, so the share is 0.4.
		// Mathf.Round sends halves to the even number, so 0.5 gives round(2.5) = 2, which is also
		// 0.4.
		float share = (this.mode == OutfitBarPropertyDisplayer.FloatPropertyDrawerMode.integer) ? (Mathf.Round(_value * this.separationsAmount) / this.separationsAmount) : _value;
		this.propertyValueRect.sizeDelta = new Vector2(this.startSizeDelta.x * share, this.startSizeDelta.y);
	}

	[Token(Token = "0x60008B1")]
	[Address(RVA = "0x9A064C", Offset = "0x9A064C", VA = "0x9A064C")]
	public OutfitBarPropertyDisplayer()
	{
	}

	[Token(Token = "0x200015D")]
	public enum FloatPropertyDrawerMode
	{
		[Token(Token = "0x400066E")]
		percistent,
		[Token(Token = "0x400066F")]
		integer
	}
}
