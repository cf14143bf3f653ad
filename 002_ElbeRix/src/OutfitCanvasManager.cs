using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using Il2CppDummyDll;

/// <summary>
/// Outfit shop screen. As IEnhancedScrollerDelegate it feeds the outfit list to EnhancedScroller,
/// and it also holds the preview models, the property displayers and the purchase and video
/// dialogs.
/// </summary>
[Token(Token = "0x2000161")]
public class OutfitCanvasManager : MonoBehaviour, IEnhancedScrollerDelegate
{
	[Token(Token = "0x400067A")]
	[FieldOffset(Offset = "0x18")]
	public ShopManager shopManager;

	[Token(Token = "0x400067B")]
	[FieldOffset(Offset = "0x20")]
	public StickmanAnimationController animationController;

	[Token(Token = "0x400067C")]
	[FieldOffset(Offset = "0x28")]
	public StickmanAnimationController animationController2;

	[Token(Token = "0x400067D")]
	[FieldOffset(Offset = "0x30")]
	public RectTransform stickmanModelRectTransform;

	[Token(Token = "0x400067E")]
	[FieldOffset(Offset = "0x38")]
	[AttributeAttribute(Name = "HeaderAttribute", RVA = "0x5A6668", Offset = "0x5A6668")]
	public Text nameText;

	[Token(Token = "0x400067F")]
	[FieldOffset(Offset = "0x40")]
	[AttributeAttribute(Name = "HeaderAttribute", RVA = "0x5A66A0", Offset = "0x5A66A0")]
	public List<OutfitItemTypeData> items;

	[Token(Token = "0x4000680")]
	[FieldOffset(Offset = "0x48")]
	public OutfitItem[] currentModelEquipedItems;

	[Token(Token = "0x4000681")]
	[FieldOffset(Offset = "0x50")]
	public OutfitItem[] currentMainModelEquipedItems;

	[Token(Token = "0x4000682")]
	[FieldOffset(Offset = "0x58")]
	[SerializeField]
	private Transform selectedHolder;

	[Token(Token = "0x4000683")]
	[FieldOffset(Offset = "0x60")]
	[AttributeAttribute(Name = "HeaderAttribute", RVA = "0x5A66E8", Offset = "0x5A66E8")]
	public List<OutfitPropertyDisplayer> propertyDisplayers;

	/// <summary>
	/// Typed as OutfitBarPropertyDisplayer, unlike propertyDisplayers, so only bar displayers can
	/// be assigned here in the inspector.
	/// </summary>
	[Token(Token = "0x4000684")]
	[FieldOffset(Offset = "0x68")]
	public List<OutfitBarPropertyDisplayer> totalPropertyDisplayers;

	[Token(Token = "0x4000685")]
	[FieldOffset(Offset = "0x70")]
	public float[] maxPropertyValues;

	[Token(Token = "0x4000686")]
	[FieldOffset(Offset = "0x78")]
	[AttributeAttribute(Name = "HeaderAttribute", RVA = "0x5A6720", Offset = "0x5A6720")]
	public RectTransform contentHolders;

	[Token(Token = "0x4000687")]
	[FieldOffset(Offset = "0x80")]
	private int selectedItem;

	[Token(Token = "0x4000688")]
	[FieldOffset(Offset = "0x84")]
	private bool initialized;

	[Token(Token = "0x4000689")]
	[FieldOffset(Offset = "0x88")]
	public List<DataOutfit> _dataOutfits;

	[Token(Token = "0x400068A")]
	[FieldOffset(Offset = "0x90")]
	public ListDataOutfit listDataOutfit;

	[Token(Token = "0x400068B")]
	[FieldOffset(Offset = "0x98")]
	private int _reloadScrollerFrameCountLeft;

	[Token(Token = "0x400068C")]
	[FieldOffset(Offset = "0xA0")]
	public EnhancedScroller scroller;

	[Token(Token = "0x400068D")]
	[FieldOffset(Offset = "0xA8")]
	public EnhancedScrollerCellView cellViewPrefab;

	[Token(Token = "0x400068E")]
	[FieldOffset(Offset = "0xB0")]
	private bool scroll;

	[Token(Token = "0x400068F")]
	[FieldOffset(Offset = "0xB1")]
	private bool sortOutfit;

	/// <summary>
	/// Unity runs Awake when the object first becomes active, even if this component is disabled,
	/// and always before OnEnable and Start.
	/// </summary>
	[Token(Token = "0x60008B6")]
	[Address(RVA = "0x9A0740", Offset = "0x9A0740", VA = "0x9A0740")]
	private void Awake()
	{
	}

	[Token(Token = "0x60008B7")]
	[Address(RVA = "0x9A0BAC", Offset = "0x9A0BAC", VA = "0x9A0BAC")]
	private void Start()
	{
	}

	[Token(Token = "0x60008B8")]
	[Address(RVA = "0x9A13E4", Offset = "0x9A13E4", VA = "0x9A13E4")]
	public void Activate(bool activate)
	{
	}

	[Token(Token = "0x60008B9")]
	[Address(RVA = "0x9A1740", Offset = "0x9A1740", VA = "0x9A1740")]
	public void Switch()
	{
	}

	[Token(Token = "0x60008BA")]
	[Address(RVA = "0x9A0750", Offset = "0x9A0750", VA = "0x9A0750")]
	public void Initialize()
	{
	}

	[Token(Token = "0x60008BB")]
	[Address(RVA = "0x9A1EA0", Offset = "0x9A1EA0", VA = "0x9A1EA0")]
	private void SetDefaultProperties()
	{
	}

	[Token(Token = "0x60008BC")]
	[Address(RVA = "0x9A1C40", Offset = "0x9A1C40", VA = "0x9A1C40")]
	private void LoadProperties()
	{
	}

	[Token(Token = "0x60008BD")]
	[Address(RVA = "0x9A0C34", Offset = "0x9A0C34", VA = "0x9A0C34")]
	private void SortOutfit()
	{
	}

	[Token(Token = "0x60008BE")]
	[Address(RVA = "0x9A0B80", Offset = "0x9A0B80", VA = "0x9A0B80")]
	private void UpdateData()
	{
	}

	[Token(Token = "0x60008BF")]
	[Address(RVA = "0x9A238C", Offset = "0x9A238C", VA = "0x9A238C")]
	private void LoadData()
	{
	}

	[Token(Token = "0x60008C0")]
	[Address(RVA = "0x9A292C", Offset = "0x9A292C", VA = "0x9A292C")]
	private void UpdateGraphics()
	{
	}

	[Token(Token = "0x60008C1")]
	[Address(RVA = "0x9A3628", Offset = "0x9A3628", VA = "0x9A3628")]
	public List<Transform> PlayerCurrentEquipedItems()
	{
		return null;
	}

	[Token(Token = "0x60008C2")]
	[Address(RVA = "0x9A3794", Offset = "0x9A3794", VA = "0x9A3794")]
	private void SaveData()
	{
	}

	[Token(Token = "0x60008C3")]
	[Address(RVA = "0x9A3318", Offset = "0x9A3318", VA = "0x9A3318")]
	private void SetPlayerOutfitProperties()
	{
	}

	[Token(Token = "0x60008C4")]
	[Address(RVA = "0x9A1768", Offset = "0x9A1768", VA = "0x9A1768")]
	private void ClearStickmanModel()
	{
	}

	[Token(Token = "0x60008C5")]
	[Address(RVA = "0x9A2DAC", Offset = "0x9A2DAC", VA = "0x9A2DAC")]
	private void UpdateStickmanModel()
	{
	}

	[Token(Token = "0x60008C6")]
	[Address(RVA = "0x9A3B5C", Offset = "0x9A3B5C", VA = "0x9A3B5C")]
	public void HandleItemClick(int itemID)
	{
	}

	[Token(Token = "0x60008C7")]
	[Address(RVA = "0x9A4084", Offset = "0x9A4084", VA = "0x9A4084")]
	public void ShowButtonSelected(bool activate, Transform parent)
	{
	}

	[Token(Token = "0x60008C8")]
	[Address(RVA = "0x9A4138", Offset = "0x9A4138", VA = "0x9A4138")]
	public void TurnOnDialog(int itemId)
	{
	}

	[Token(Token = "0x60008C9")]
	[Address(RVA = "0x9A4254", Offset = "0x9A4254", VA = "0x9A4254")]
	public void ClaimOutfitFromWatchVideo(int itemId)
	{
	}

	/// <summary>
	/// Public so a dialog button can call it. PurchaseSelectedItem is private and reachable only
	/// through members of this class.
	/// </summary>
	[Token(Token = "0x60008CA")]
	[Address(RVA = "0x9A46B0", Offset = "0x9A46B0", VA = "0x9A46B0")]
	public void AcceptPurchaseSelectedItem()
	{
	}

	[Token(Token = "0x60008CB")]
	[Address(RVA = "0x9A4210", Offset = "0x9A4210", VA = "0x9A4210")]
	public void ActivateDialog1(bool activate)
	{
	}

	[Token(Token = "0x60008CC")]
	[Address(RVA = "0x9A4230", Offset = "0x9A4230", VA = "0x9A4230")]
	public void ActivateDialog2(bool activate)
	{
	}

	[Token(Token = "0x60008CD")]
	[Address(RVA = "0x9A49F0", Offset = "0x9A49F0", VA = "0x9A49F0")]
	private void PurchaseSelectedItem()
	{
	}

	[Token(Token = "0x60008CE")]
	[Address(RVA = "0x9A4CBC", Offset = "0x9A4CBC", VA = "0x9A4CBC")]
	public void RewardOpenOutfit(int id)
	{
	}

	[Token(Token = "0x60008CF")]
	[Address(RVA = "0x9A4FBC", Offset = "0x9A4FBC", VA = "0x9A4FBC")]
	public void RewardEquipOutfit(int id)
	{
	}

	[Token(Token = "0x60008D0")]
	[Address(RVA = "0x9A208C", Offset = "0x9A208C", VA = "0x9A208C")]
	private Outfit GetOufitWithId(int id)
	{
		return null;
	}

	[Token(Token = "0x60008D1")]
	[Address(RVA = "0x9A3E78", Offset = "0x9A3E78", VA = "0x9A3E78")]
	private int GetCellViewOutfitWithId(int id)
	{
		return default(int);
	}

	[Token(Token = "0x60008D2")]
	[Address(RVA = "0x9A33C8", Offset = "0x9A33C8", VA = "0x9A33C8")]
	private OutfitItemData GetItem(int id)
	{
		return default(OutfitItemData);
	}

	[Token(Token = "0x60008D3")]
	[Address(RVA = "0x9A3A08", Offset = "0x9A3A08", VA = "0x9A3A08")]
	private float GetBulletProtectionPercent()
	{
		return default(float);
	}

	[Token(Token = "0x60008D4")]
	[Address(RVA = "0x9A3A74", Offset = "0x9A3A74", VA = "0x9A3A74")]
	private float GetCollisionProtectionPercent()
	{
		return default(float);
	}

	/// <summary>
	/// Public, unlike the two protection getters above, so other classes can read agility but not
	/// protection.
	/// </summary>
	[Token(Token = "0x60008D5")]
	[Address(RVA = "0x9A3AE8", Offset = "0x9A3AE8", VA = "0x9A3AE8")]
	public float GetAgilityPercent()
	{
		return default(float);
	}

	[Token(Token = "0x60008D6")]
	[Address(RVA = "0x9A349C", Offset = "0x9A349C", VA = "0x9A349C")]
	private float[] CalculateCurrentItemsProperties()
	{
		return null;
	}

	[Token(Token = "0x60008D7")]
	[Address(RVA = "0x9A1910", Offset = "0x9A1910", VA = "0x9A1910")]
	private float[] CalculateMaxPropertyValues()
	{
		return null;
	}

	/// <summary>
	/// Runs on every activation of the object, and on the first one it runs after Awake and before
	/// Start.
	/// </summary>
	[Token(Token = "0x60008D8")]
	[Address(RVA = "0x9A5220", Offset = "0x9A5220", VA = "0x9A5220")]
	private void OnEnable()
	{
	}

	[Token(Token = "0x60008D9")]
	[Address(RVA = "0x9A132C", Offset = "0x9A132C", VA = "0x9A132C")]
	private void LoadDataScroll()
	{
	}

	/// <summary>
	/// Runs every frame after all Update calls.
	/// </summary>
	[Token(Token = "0x60008DA")]
	[Address(RVA = "0x9A528C", Offset = "0x9A528C", VA = "0x9A528C")]
	private void LateUpdate()
	{
	}

	/// <summary>
	/// EnhancedScroller asks for cells only at data indexes below this count, so the count must
	/// match the data list the other two delegate methods read.
	/// </summary>
	[Token(Token = "0x60008DB")]
	[Address(RVA = "0x9A52DC", Offset = "0x9A52DC", VA = "0x9A52DC", Slot = "4")]
	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return default(int);
	}

	/// <summary>
	/// Size along the scroll axis for the cell at dataIndex. EnhancedScroller uses it to lay out
	/// positions before any view is made.
	/// </summary>
	[Token(Token = "0x60008DC")]
	[Address(RVA = "0x9A5328", Offset = "0x9A5328", VA = "0x9A5328", Slot = "5")]
	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return default(float);
	}

	/// <summary>
	/// Only dataIndex maps to an entry in the data list. cellIndex refers to a recycled view and
	/// changes as the list scrolls.
	/// </summary>
	[Token(Token = "0x60008DD")]
	[Address(RVA = "0x9A5390", Offset = "0x9A5390", VA = "0x9A5390", Slot = "6")]
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		return default(EnhancedScrollerCellView);
	}
}
