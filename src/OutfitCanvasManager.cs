/*
 * Runs the outfit shop screen. Initialize, guarded by its flag, reads each outfit type's equipped
 * id and each item's purchase state from PlayerPrefs into items, then sizes the per-type equipment
 * slots and works out the bar maximums. Clicks, purchases and video rewards change item state
 * through SetItemState and then call UpdateData, which saves, pushes the equipped totals to
 * StickmanPlayer and redraws. Redrawing rebuilds two previews: selected items go on
 * animationController and equipped items on animationController2. The scroller is loaded one
 * LateUpdate after each OnEnable, and the list then jumps to the row that holds selectedItem.
 */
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
	/// <summary>
	/// Handles the screen's activation, its two dialogs and the money display.
	/// </summary>
	[Token(Token = "0x400067A")]
	[FieldOffset(Offset = "0x18")]
	public ShopManager shopManager;

	/// <summary>
	/// Animated model that wears each type's selected item, so the player can preview an item
	/// before owning it.
	/// </summary>
	[Token(Token = "0x400067B")]
	[FieldOffset(Offset = "0x20")]
	public StickmanAnimationController animationController;

	/// <summary>
	/// Animated model that wears each type's equipped item.
	/// </summary>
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

	/// <summary>
	/// One entry per outfit type. Index i here is also slot i in both equipped-item arrays.
	/// </summary>
	[Token(Token = "0x400067F")]
	[FieldOffset(Offset = "0x40")]
	[AttributeAttribute(Name = "HeaderAttribute", RVA = "0x5A66A0", Offset = "0x5A66A0")]
	public List<OutfitItemTypeData> items;

	/// <summary>
	/// Spawned instances for each type's selectedItemID, sized to items.Count in Initialize; a null
	/// slot means nothing is shown for that type.
	/// </summary>
	[Token(Token = "0x4000680")]
	[FieldOffset(Offset = "0x48")]
	public OutfitItem[] currentModelEquipedItems;

	/// <summary>
	/// Spawned instances for each type's equipedItemID; PlayerCurrentEquipedItems reads these.
	/// </summary>
	[Token(Token = "0x4000681")]
	[FieldOffset(Offset = "0x50")]
	public OutfitItem[] currentMainModelEquipedItems;

	/// <summary>
	/// Selection marker that is moved under whichever button was clicked.
	/// </summary>
	[Token(Token = "0x4000682")]
	[FieldOffset(Offset = "0x58")]
	[SerializeField]
	private Transform selectedHolder;

	/// <summary>
	/// Shows the properties of the single selected item; totalPropertyDisplayers shows the sums
	/// over the equipped items.
	/// </summary>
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

	/// <summary>
	/// Per-property denominators for the total bars, computed once in Initialize.
	/// </summary>
	[Token(Token = "0x4000685")]
	[FieldOffset(Offset = "0x70")]
	public float[] maxPropertyValues;

	/// <summary>
	/// Root searched for OutfitItemButton components when buttons are refreshed or the marker is
	/// placed.
	/// </summary>
	[Token(Token = "0x4000686")]
	[FieldOffset(Offset = "0x78")]
	[AttributeAttribute(Name = "HeaderAttribute", RVA = "0x5A6720", Offset = "0x5A6720")]
	public RectTransform contentHolders;

	/// <summary>
	/// Outfit id last clicked; it starts at 0 and drives both purchase and the scroll target.
	/// </summary>
	[Token(Token = "0x4000687")]
	[FieldOffset(Offset = "0x80")]
	private int selectedItem;

	[Token(Token = "0x4000688")]
	[FieldOffset(Offset = "0x84")]
	private bool initialized;

	/// <summary>
	/// Scroller rows, each covering ids from startOutfit up to, but not including, endOutfit.
	/// </summary>
	[Token(Token = "0x4000689")]
	[FieldOffset(Offset = "0x88")]
	public List<DataOutfit> _dataOutfits;

	[Token(Token = "0x400068A")]
	[FieldOffset(Offset = "0x90")]
	public ListDataOutfit listDataOutfit;

	/// <summary>
	/// Counts down in LateUpdate; reaching 0 triggers LoadDataScroll.
	/// </summary>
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
		// Initializing here means the slot arrays and maximums exist before Start or any outside
		// call uses them.
		this.Initialize();
	}

	[Token(Token = "0x60008B7")]
	[Address(RVA = "0x9A0BAC", Offset = "0x9A0BAC", VA = "0x9A0BAC")]
	private void Start()
	{
		// Nothing is selected yet, so the per-item displayers start hidden.
		this.SetDefaultProperties();
		this.UpdateGraphics();
		this.SetPlayerOutfitProperties();
	}

	[Token(Token = "0x60008B8")]
	[Address(RVA = "0x9A13E4", Offset = "0x9A13E4", VA = "0x9A13E4")]
	public void Activate(bool activate)
	{
		this.shopManager.Activate(activate, ShopManager.State.outfit);
		if (activate)
		{
			this.shopManager.SwitchToOutfit();
			this.UpdateGraphics();
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}

	[Token(Token = "0x60008B9")]
	[Address(RVA = "0x9A1740", Offset = "0x9A1740", VA = "0x9A1740")]
	public void Switch()
	{
		this.shopManager.SwitchToOutfit();
	}

	[Token(Token = "0x60008BA")]
	[Address(RVA = "0x9A0750", Offset = "0x9A0750", VA = "0x9A0750")]
	public void Initialize()
	{
		// A second pass would reread PlayerPrefs and replace the slot arrays, losing the
		// references to items already spawned.
		if (this.initialized)
		{
			return;
		}
		this.LoadData();
		// One slot per outfit type in each array.
		this.currentModelEquipedItems = new OutfitItem[this.items.Count];
		this.currentMainModelEquipedItems = new OutfitItem[this.items.Count];
		// The result depends only on items, not on saved state, so this step can follow LoadData
		// in any order.
		this.maxPropertyValues = this.CalculateMaxPropertyValues();
		this.initialized = true;
	}

	[Token(Token = "0x60008BB")]
	[Address(RVA = "0x9A1EA0", Offset = "0x9A1EA0", VA = "0x9A1EA0")]
	private void SetDefaultProperties()
	{
		// Hides every per-item displayer; LoadProperties shows them again per selected item.
		foreach (OutfitPropertyDisplayer displayer in this.propertyDisplayers)
		{
			displayer.ShowProperty(false);
		}
	}

	[Token(Token = "0x60008BC")]
	[Address(RVA = "0x9A1C40", Offset = "0x9A1C40", VA = "0x9A1C40")]
	private void LoadProperties()
	{
		// A displayer is shown only when the selected item has a property with the same name, and
		// it takes the first such property.
		OutfitItemData item = this.GetItem(this.selectedItem);
		foreach (OutfitPropertyDisplayer displayer in this.propertyDisplayers)
		{
			OutfitSerializableFloatProperty property = item.properties.Find((OutfitSerializableFloatProperty p) => p.GetPropertyName() == displayer.PropertyName());
			displayer.ShowProperty(property != null);
			if (property != null)
			{
				displayer.SetPropertyValue(property.GetValue());
			}
		}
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
		// Saving comes first, then player stats, then the redraw, so all three reflect the same
		// state.
		this.SaveData();
		this.SetPlayerOutfitProperties();
		this.UpdateGraphics();
	}

	[Token(Token = "0x60008BF")]
	[Address(RVA = "0x9A238C", Offset = "0x9A238C", VA = "0x9A238C")]
	private void LoadData()
	{
		foreach (OutfitItemTypeData type in this.items)
		{
			// The stored value defaults to the serialized equipped id, and the selection is reset
			// to match what is equipped.
			type.equipedItemID = PlayerPrefs.GetInt(DataString.EQUIP_ITEM_ + type.typeID, type.equipedItemID);
			type.selectedItemID = type.equipedItemID;
			for (int i = 0; i < type.itemsData.Length; i++)
			{
				// The saved int is cast back to the enum, and the current state is the fallback
				// when nothing is saved.
				type.itemsData[i].state = (OutfitItemPurchaseState)PlayerPrefs.GetInt(DataString.OUTFIT_ITEM_ + type.itemsData[i].outfitItemID, (int)type.itemsData[i].state);
			}
		}
	}

	[Token(Token = "0x60008C0")]
	[Address(RVA = "0x9A292C", Offset = "0x9A292C", VA = "0x9A292C")]
	private void UpdateGraphics()
	{
		// Calling GetComponentsInChildren without an argument skips inactive buttons, so only
		// active buttons refresh.
		foreach (OutfitItemButton button in this.contentHolders.GetComponentsInChildren<OutfitItemButton>())
		{
			button.SetData();
		}
		this.UpdateStickmanModel();
		float[] properties = this.CalculateCurrentItemsProperties();
		foreach (OutfitBarPropertyDisplayer displayer in this.totalPropertyDisplayers)
		{
			// Each bar shows the equipped total over its maximum; a total of 30 against a maximum
			// of 60 sets the bar to 0.5.
			int index = System.Array.IndexOf(GameData.instance.outfitItemsPropertiesNames, displayer.PropertyName());
			displayer.SetPropertyValue(properties[index] / this.maxPropertyValues[index]);
		}
	}

	[Token(Token = "0x60008C1")]
	[Address(RVA = "0x9A3628", Offset = "0x9A3628", VA = "0x9A3628")]
	public List<Transform> PlayerCurrentEquipedItems()
	{
		List<Transform> list = new List<Transform>();
		// Types with nothing equipped leave a null slot and are skipped.
		foreach (OutfitItem item in this.currentMainModelEquipedItems)
		{
			if (item != null)
			{
				list.Add(item.transform);
			}
		}
		return list;
	}

	[Token(Token = "0x60008C2")]
	[Address(RVA = "0x9A3794", Offset = "0x9A3794", VA = "0x9A3794")]
	private void SaveData()
	{
		foreach (OutfitItemTypeData type in this.items)
		{
			// Uses the same keys LoadData reads, so values written here come back on the next
			// load.
			PlayerPrefs.SetInt(DataString.EQUIP_ITEM_ + type.typeID, type.equipedItemID);
			foreach (OutfitItemData item in type.itemsData)
			{
				PlayerPrefs.SetInt(DataString.OUTFIT_ITEM_ + item.outfitItemID, (int)item.state);
			}
		}
	}

	[Token(Token = "0x60008C3")]
	[Address(RVA = "0x9A3318", Offset = "0x9A3318", VA = "0x9A3318")]
	private void SetPlayerOutfitProperties()
	{
		// The player instance may be null, and then the stats are not pushed.
		StickmanPlayer player = StickmanPlayer.instance;
		if (player != null)
		{
			player.bulletDamageOutfitProtectionPercent = this.GetBulletProtectionPercent();
			player.collisionDamageOutfitProtectionPercent = this.GetCollisionProtectionPercent();
			player.agilityPercent = this.GetAgilityPercent();
		}
	}

	[Token(Token = "0x60008C4")]
	[Address(RVA = "0x9A1768", Offset = "0x9A1768", VA = "0x9A1768")]
	private void ClearStickmanModel()
	{
		// Unequips both previews and nulls every slot, so the next rebuild starts empty.
		for (int i = 0; i < this.items.Count; i++)
		{
			if (this.currentModelEquipedItems[i] != null)
			{
				this.currentModelEquipedItems[i].Unequip();
			}
			if (this.currentMainModelEquipedItems[i] != null)
			{
				this.currentMainModelEquipedItems[i].Unequip();
			}
			this.currentModelEquipedItems[i] = null;
			this.currentMainModelEquipedItems[i] = null;
		}
	}

	[Token(Token = "0x60008C5")]
	[Address(RVA = "0x9A2DAC", Offset = "0x9A2DAC", VA = "0x9A2DAC")]
	private void UpdateStickmanModel()
	{
		// Each rebuild spawns new instances, so clearing first keeps each model to one item per
		// type.
		this.ClearStickmanModel();
		for (int i = 0; i < this.items.Count; i++)
		{
			OutfitItemTypeData type = this.items[i];
			// A negative id means the type has nothing selected or equipped.
			if (type.selectedItemID >= 0)
			{
				this.currentModelEquipedItems[i] = Object.Instantiate<Transform>(this.GetItem(type.selectedItemID).outfitPrefab).GetComponent<OutfitItem>();
				this.currentModelEquipedItems[i].Equip(EquipTargetType.animation_model, this.animationController);
			}
			if (type.equipedItemID >= 0)
			{
				this.currentMainModelEquipedItems[i] = Object.Instantiate<Transform>(this.GetItem(type.equipedItemID).outfitPrefab).GetComponent<OutfitItem>();
				this.currentMainModelEquipedItems[i].Equip(EquipTargetType.animation_model, this.animationController2);
			}
		}
	}

	[Token(Token = "0x60008C6")]
	[Address(RVA = "0x9A3B5C", Offset = "0x9A3B5C", VA = "0x9A3B5C")]
	public void HandleItemClick(int itemID)
	{
		// Records the click, names the item and makes it the selection of the type that owns the
		// id.
		this.selectedItem = itemID;
		OutfitItemData item = this.GetItem(itemID);
		this.nameText.text = item.outfitItemName;
		this.items.Find((OutfitItemTypeData type) => System.Array.Exists(type.itemsData, (OutfitItemData d) => d.outfitItemID == itemID)).selectedItemID = itemID;
		this.LoadProperties();
		// An unlocked item is equipped at once, which redraws through UpdateData; for any other
		// state only the preview and bars are redrawn.
		if (item.state == OutfitItemPurchaseState.unlocked)
		{
			this.RewardEquipOutfit(itemID);
		}
		else
		{
			this.UpdateGraphics();
		}
		// The marker moves under the button whose itemId matches; when several match, the last one
		// visited holds it.
		foreach (OutfitItemButton button in this.contentHolders.GetComponentsInChildren<OutfitItemButton>())
		{
			if (button.itemId == itemID)
			{
				this.ShowButtonSelected(true, button.transform);
			}
		}
	}

	[Token(Token = "0x60008C7")]
	[Address(RVA = "0x9A4084", Offset = "0x9A4084", VA = "0x9A4084")]
	public void ShowButtonSelected(bool activate, Transform parent)
	{
		// The parent is set with worldPositionStays false, so zeroing localPosition centres the
		// marker on the button.
		this.selectedHolder.gameObject.SetActive(activate);
		this.selectedHolder.SetParent(parent, false);
		this.selectedHolder.localPosition = Vector3.zero;
	}

	[Token(Token = "0x60008C8")]
	[Address(RVA = "0x9A4138", Offset = "0x9A4138", VA = "0x9A4138")]
	public void TurnOnDialog(int itemId)
	{
		// Selects the item first so that PurchaseSelectedItem acts on this id.
		this.HandleItemClick(itemId);
		this.ActivateDialog1(true);
	}

	[Token(Token = "0x60008C9")]
	[Address(RVA = "0x9A4254", Offset = "0x9A4254", VA = "0x9A4254")]
	public void ClaimOutfitFromWatchVideo(int itemId)
	{
		// Takes no payment and unlocks through the same path as a purchase.
		this.RewardOpenOutfit(itemId);
	}

	/// <summary>
	/// Public so a dialog button can call it. PurchaseSelectedItem is private and reachable only
	/// through members of this class.
	/// </summary>
	[Token(Token = "0x60008CA")]
	[Address(RVA = "0x9A46B0", Offset = "0x9A46B0", VA = "0x9A46B0")]
	public void AcceptPurchaseSelectedItem()
	{
		// The confirm dialog closes before purchase, so the not-enough-money dialog can open in
		// its place.
		this.ActivateDialog1(false);
		this.PurchaseSelectedItem();
	}

	[Token(Token = "0x60008CB")]
	[Address(RVA = "0x9A4210", Offset = "0x9A4210", VA = "0x9A4210")]
	public void ActivateDialog1(bool activate)
	{
		this.shopManager.ActivateDialog(activate, ShopManager.DialogState.outfit1);
	}

	[Token(Token = "0x60008CC")]
	[Address(RVA = "0x9A4230", Offset = "0x9A4230", VA = "0x9A4230")]
	public void ActivateDialog2(bool activate)
	{
		this.shopManager.ActivateDialog(activate, ShopManager.DialogState.outfit2);
	}

	[Token(Token = "0x60008CD")]
	[Address(RVA = "0x9A49F0", Offset = "0x9A49F0", VA = "0x9A49F0")]
	private void PurchaseSelectedItem()
	{
		// Without enough money it opens the second dialog and leaves state unchanged; otherwise it
		// pays, refreshes the money display and unlocks.
		int price = this.GetItem(this.selectedItem).price;
		if (!GameData.instance.CanUseMoney(price))
		{
			this.ActivateDialog2(true);
			return;
		}
		GameData.instance.RemoveMoney(price);
		this.shopManager.Money(true, true, 0);
		this.RewardOpenOutfit(this.selectedItem);
	}

	[Token(Token = "0x60008CE")]
	[Address(RVA = "0x9A4CBC", Offset = "0x9A4CBC", VA = "0x9A4CBC")]
	public void RewardOpenOutfit(int id)
	{
		this.Initialize();
		// Only a locked item becomes unlocked and sends the analytics event; an item already
		// unlocked or equipped keeps its state, though the data is still saved and redrawn.
		if (this.GetItem(id).state == OutfitItemPurchaseState.locked)
		{
			this.SetItemState(id, OutfitItemPurchaseState.unlocked);
			HandleFireBase.PushEvent(HandleFireBase.KEY_OUTFIT_UNLOCKED + id);
		}
		this.UpdateData();
	}

	[Token(Token = "0x60008CF")]
	[Address(RVA = "0x9A4FBC", Offset = "0x9A4FBC", VA = "0x9A4FBC")]
	public void RewardEquipOutfit(int id)
	{
		this.Initialize();
		// Finds the type whose items include the id.
		OutfitItemTypeData type = this.items.Find((OutfitItemTypeData t) => System.Array.Exists(t.itemsData, (OutfitItemData d) => d.outfitItemID == id));
		if (type.equipedItemID >= 0)
		{
			// The previously equipped item of this type goes back to unlocked, which keeps at most
			// one equipped item per type.
			this.SetItemState(type.equipedItemID, OutfitItemPurchaseState.unlocked);
		}
		type.equipedItemID = id;
		type.selectedItemID = id;
		this.SetItemState(id, OutfitItemPurchaseState.equiped);
		this.UpdateData();
	}

	[Token(Token = "0x60008D0")]
	[Address(RVA = "0x9A208C", Offset = "0x9A208C", VA = "0x9A208C")]
	public Outfit GetOufitWithId(int id)
	{
		foreach (OutfitItemTypeData type in this.items)
		{
			foreach (OutfitItemData item in type.itemsData)
			{
				if (item.outfitItemID == id)
				{
					// A video item is unlocked by one watched video.
					return new Outfit
					{
						outfitCanvasManager = this,
						itemId = id,
						name = item.outfitItemName,
						price = item.price.ToString(),
						targetAds = 1,
						species = item.species,
						state = (OutfitItemButton.OutfitItemButtonState)item.state,
						properties = item.properties
					};
				}
			}
		}
		return null;
	}

	[Token(Token = "0x60008D1")]
	[Address(RVA = "0x9A3E78", Offset = "0x9A3E78", VA = "0x9A3E78")]
	private int GetCellViewOutfitWithId(int id)
	{
		// Returns -1 when no row covers the id; LateUpdate clamps that to row 0.
		return this._dataOutfits.FindIndex((DataOutfit dataOutfit) => dataOutfit.startOutfit <= id && id < dataOutfit.endOutfit);
	}

	[Token(Token = "0x60008D2")]
	[Address(RVA = "0x9A33C8", Offset = "0x9A33C8", VA = "0x9A33C8")]
	private OutfitItemData GetItem(int id)
	{
		foreach (OutfitItemTypeData type in this.items)
		{
			foreach (OutfitItemData item in type.itemsData)
			{
				if (item.outfitItemID == id)
				{
					return item;
				}
			}
		}
		// When no item has the id, the default value of OutfitItemData is returned.
		return default(OutfitItemData);
	}

	private void SetItemState(int id, OutfitItemPurchaseState state)
	{
		foreach (OutfitItemTypeData type in this.items)
		{
			for (int i = 0; i < type.itemsData.Length; i++)
			{
				if (type.itemsData[i].outfitItemID == id)
				{
					// Writes through the array index so the stored element changes, and every item
					// with a matching id is updated.
					type.itemsData[i].state = state;
				}
			}
		}
	}

	[Token(Token = "0x60008D3")]
	[Address(RVA = "0x9A3A08", Offset = "0x9A3A08", VA = "0x9A3A08")]
	private float GetBulletProtectionPercent()
	{
		// Index 0 is the first name in GameData.outfitItemsPropertiesNames.
		return this.CalculateCurrentItemsProperties()[0];
	}

	[Token(Token = "0x60008D4")]
	[Address(RVA = "0x9A3A74", Offset = "0x9A3A74", VA = "0x9A3A74")]
	private float GetCollisionProtectionPercent()
	{
		return this.CalculateCurrentItemsProperties()[1];
	}

	/// <summary>
	/// Public, unlike the two protection getters above, so other classes can read agility but not
	/// protection.
	/// </summary>
	[Token(Token = "0x60008D5")]
	[Address(RVA = "0x9A3AE8", Offset = "0x9A3AE8", VA = "0x9A3AE8")]
	public float GetAgilityPercent()
	{
		return this.CalculateCurrentItemsProperties()[2];
	}

	[Token(Token = "0x60008D6")]
	[Address(RVA = "0x9A349C", Offset = "0x9A349C", VA = "0x9A349C")]
	private float[] CalculateCurrentItemsProperties()
	{
		// By GameData.outfitItemsPropertiesNames: bullet protection, collision protection, agility
		// and the fourth property.
		float[] properties = new float[GameData.outfitItemsPropertiesCount];
		// Only equipped items count, so previewing a selection never changes the totals.
		foreach (OutfitItemTypeData type in this.items)
		{
			if (type.equipedItemID >= 0)
			{
				foreach (OutfitSerializableFloatProperty property in this.GetItem(type.equipedItemID).properties)
				{
					// Values with the same property name add up: equipped items giving bullet
					// protection 10 and 15 total 25.
					properties[System.Array.IndexOf(GameData.instance.outfitItemsPropertiesNames, property.GetPropertyName())] += property.GetValue();
				}
			}
		}
		return properties;
	}

	[Token(Token = "0x60008D7")]
	[Address(RVA = "0x9A1910", Offset = "0x9A1910", VA = "0x9A1910")]
	private float[] CalculateMaxPropertyValues()
	{
		float[] properties = new float[GameData.outfitItemsPropertiesCount];
		foreach (OutfitItemTypeData type in this.items)
		{
			// Takes the strongest value of each property within one type, then adds these across
			// types; agility of 5 and 8 in one type and 3 in another gives a maximum of 8 + 3 =
			// 11.
			float[] typeMax = new float[GameData.outfitItemsPropertiesCount];
			foreach (OutfitItemData item in type.itemsData)
			{
				foreach (OutfitSerializableFloatProperty property in item.properties)
				{
					int index = System.Array.IndexOf(GameData.instance.outfitItemsPropertiesNames, property.GetPropertyName());
					typeMax[index] = Mathf.Max(typeMax[index], property.GetValue());
				}
			}
			for (int i = 0; i < properties.Length; i++)
			{
				properties[i] += typeMax[i];
			}
		}
		return properties;
	}

	/// <summary>
	/// Runs on every activation of the object, and on the first one it runs after Awake and before
	/// Start.
	/// </summary>
	[Token(Token = "0x60008D8")]
	[Address(RVA = "0x9A5220", Offset = "0x9A5220", VA = "0x9A5220")]
	private void OnEnable()
	{
		// The list is reloaded a frame later, once the shown screen has its layout.
		this._reloadScrollerFrameCountLeft = 1;
	}

	[Token(Token = "0x60008D9")]
	[Address(RVA = "0x9A132C", Offset = "0x9A132C", VA = "0x9A132C")]
	private void LoadDataScroll()
	{
		// The delegate is set before ReloadData because the reload immediately asks it for the
		// cell count, sizes and views.
		this._dataOutfits = this.listDataOutfit.dataOutfits;
		this.scroller.Delegate = this;
		this.scroller.ReloadData(0f);
		this.scroll = true;
	}

	/// <summary>
	/// Runs every frame after all Update calls.
	/// </summary>
	[Token(Token = "0x60008DA")]
	[Address(RVA = "0x9A528C", Offset = "0x9A528C", VA = "0x9A528C")]
	private void LateUpdate()
	{
		// OnEnable sets the counter to 1, so the first LateUpdate brings it to 0 and loads the
		// list.
		if (this._reloadScrollerFrameCountLeft > 0)
		{
			this._reloadScrollerFrameCountLeft--;
			if (this._reloadScrollerFrameCountLeft == 0)
			{
				this.LoadDataScroll();
			}
		}
		if (this.scroll)
		{
			// The list shows the row of the selected item.
			this.scroller.JumpToDataIndex(Mathf.Max(0, this.GetCellViewOutfitWithId(this.selectedItem)));
			this.scroll = false;
		}
	}

	/// <summary>
	/// EnhancedScroller asks for cells only at data indexes below this count, so the count must
	/// match the data list the other two delegate methods read.
	/// </summary>
	[Token(Token = "0x60008DB")]
	[Address(RVA = "0x9A52DC", Offset = "0x9A52DC", VA = "0x9A52DC", Slot = "4")]
	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return this._dataOutfits.Count;
	}

	/// <summary>
	/// Size along the scroll axis for the cell at dataIndex. EnhancedScroller uses it to lay out
	/// positions before any view is made.
	/// </summary>
	[Token(Token = "0x60008DC")]
	[Address(RVA = "0x9A5328", Offset = "0x9A5328", VA = "0x9A5328", Slot = "5")]
	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return this.cellViewPrefab.GetComponent<RectTransform>().rect.height;
	}

	/// <summary>
	/// Only dataIndex maps to an entry in the data list. cellIndex refers to a recycled view and
	/// changes as the list scrolls.
	/// </summary>
	[Token(Token = "0x60008DD")]
	[Address(RVA = "0x9A5390", Offset = "0x9A5390", VA = "0x9A5390", Slot = "6")]
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		// The view may be recycled, so its data is set on every call.
		CellviewOutfit cellView = scroller.GetCellView(this.cellViewPrefab) as CellviewOutfit;
		cellView.SetData(this._dataOutfits[dataIndex]);
		return cellView;
	}
}
