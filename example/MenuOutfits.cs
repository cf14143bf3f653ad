// The menu's outfit screen, pose (stunt) screen and gift box popup: the objects and inspector fields they hold (the
// outfit items with their prefabs and properties, the preview and player models, the lists with their scroller and
// cell view prefabs, the stunt cells and icons, the dialogs' buttons), the top bar and the reward effect. Art is blank
// placeholders. MenuScene.Build calls MenuOutfits.Build after MenuShops.Build (the shop holds the dialogs).
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static class MenuOutfits
{
	/// <summary>
	/// The outfit properties, in the order OutfitCanvasManager reads them (GameData.outfitItemsPropertiesNames).
	/// </summary>
	public static readonly string[] PropertyNames = { "Bullet protection", "Collision protection", "Agility", "Style" };

	/// <summary>
	/// The outfit items by id: type (0 helmet, 1 chest, 2 arms, 3 feet), name, price (0: had by a video) and the four
	/// properties.
	/// </summary>
	private static readonly (int type, string name, int price, float[] properties)[] Items =
	{
		(0, "Cap", 100, new float[] { 5f, 10f, 0f, 5f }),
		(0, "Helmet", 400, new float[] { 15f, 20f, 0f, 5f }),
		(0, "Viking", 0, new float[] { 10f, 15f, 0f, 20f }),
		(1, "Vest", 300, new float[] { 20f, 5f, 0f, 5f }),
		(1, "Armor", 800, new float[] { 35f, 15f, 0f, 10f }),
		(2, "Gloves", 200, new float[] { 0f, 10f, 5f, 5f }),
		(3, "Boots", 200, new float[] { 0f, 5f, 10f, 5f }),
	};

	private static readonly string[] TypeNames = { "Helmet", "Chest", "Arms", "Feet" };

	/// <summary>
	/// The stickman limbs of a model (as PlayerBuilder's), each one's parent limb (-1: none).
	/// </summary>
	private static readonly string[] LimbNames = { "hips", "body", "head", "upperarm_l", "forearm_l", "upperarm_r", "forearm_r", "thigh_l", "shin_l", "thigh_r", "shin_r" };

	private static readonly int[] LimbParents = { -1, 0, 1, 1, 3, 1, 5, 0, 7, 0, 9 };

	public const int OutfitsPerRow = 4;

	public const int StuntsPerRow = 3;

	public static void Build(MenuCanvas menu)
	{
		MenuShops.EnsureGameData().outfitItemsPropertiesNames = MenuOutfits.PropertyNames;
		menu.coinGroup.AddComponent<TopBar>();
		MenuOutfits.BuildEffects();
		GameObject dialogs = menu.shopManager.transform.Find("Dialog").gameObject;
		MenuOutfits.BuildOutfits(menu.outfitCanvasManager, menu, dialogs.transform);
		MenuOutfits.BuildPoses(menu.stuntShopManager, menu, dialogs.transform);
		MenuOutfits.BuildGiftBox(menu.giftBoxPopup.GetComponent<GiftBoxPopup>(), menu);
	}

	/// <summary>
	/// The outfit item prefabs by id: a helmet on the head, chest items on the body (and hips), arms and feet items on
	/// one limb with their sub-items on the others. Also what a player's EquipmentPlayerHolder.equipmentItemsPrefabs holds.
	/// </summary>
	public static Transform[] ItemPrefabs()
	{
		Transform[] prefabs = new Transform[MenuOutfits.Items.Length];
		for (int id = 0; id < prefabs.Length; id++)
		{
			string name = MenuOutfits.Items[id].name;
			switch (MenuOutfits.Items[id].type)
			{
				case 0:
					prefabs[id] = MenuOutfits.ItemPrefab<HelmetItem>(name, "head");
					break;
				case 1:
					prefabs[id] = MenuOutfits.ItemPrefab<ChestItem>(name, "body", ("spine1Item", "body"), ("spine2Item", "hips"));
					break;
				case 2:
					prefabs[id] = MenuOutfits.ItemPrefab<ArmsItem>(name, "upperarm_r", ("rarm2Item", "forearm_r"), ("larm1Item", "upperarm_l"), ("larm2Item", "forearm_l"));
					break;
				default:
					prefabs[id] = MenuOutfits.ItemPrefab<FootsItem>(name, "thigh_r", ("rleg2Item", "shin_r"), ("rleg3Item", "shin_r"), ("lleg1Item", "thigh_l"), ("lleg2Item", "shin_l"), ("lleg3Item", "shin_l"));
					break;
			}
		}
		return prefabs;
	}

	private static Transform ItemPrefab<T>(string name, string limb, params (string field, string limb)[] subItems) where T : OutfitItem
	{
		GameObject go = new GameObject(name);
		go.AddComponent<SpriteRenderer>().sprite = MenuScene.Sprite(64, 64);
		T item = go.AddComponent<T>();
		MenuOutfits.Place(item, limb);
		foreach ((string field, string limb) sub in subItems)
		{
			GameObject subObject = new GameObject(sub.field);
			subObject.transform.SetParent(go.transform, false);
			subObject.AddComponent<SpriteRenderer>().sprite = MenuScene.Sprite(64, 64);
			OutfitItem subItem = subObject.AddComponent<OutfitItem>();
			MenuOutfits.Place(subItem, sub.limb);
			MenuScene.SetField(item, sub.field, subItem);
		}
		Frames.MakePrefab(go);
		return go.transform;
	}

	private static void Place(OutfitItem item, string limb)
	{
		item.targetLimbName = limb;
		item.localPosition = new Vector3(0f, 0.05f, 0f);
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.positionModifier = 100f;
		item.scaleModifier = 100f;
		item.rootScaleModifier = 1f;
	}

	private static void BuildOutfits(OutfitCanvasManager outfits, MenuCanvas menu, Transform dialogs)
	{
		Transform root = outfits.transform;
		outfits.nameText = MenuOutfits.Label("NameText", root, "");
		outfits.animationController = MenuOutfits.Model(root, "PreviewModel");
		outfits.stickmanModelRectTransform = outfits.animationController.GetComponent<RectTransform>();
		// The main model is the menu's player: it wears the equipped outfit.
		outfits.animationController2 = MenuOutfits.Model(menu.player, "PlayerModel");

		Transform[] prefabs = MenuOutfits.ItemPrefabs();
		outfits.items = new List<OutfitItemTypeData>();
		List<OutfitItemData>[] typeItems = new List<OutfitItemData>[MenuOutfits.TypeNames.Length];
		for (int type = 0; type < typeItems.Length; type++)
		{
			typeItems[type] = new List<OutfitItemData>();
		}
		for (int id = 0; id < MenuOutfits.Items.Length; id++)
		{
			var entry = MenuOutfits.Items[id];
			List<OutfitSerializableFloatProperty> properties = new List<OutfitSerializableFloatProperty>();
			for (int p = 0; p < MenuOutfits.PropertyNames.Length; p++)
			{
				if (entry.properties[p] > 0f)
				{
					OutfitSerializableFloatProperty property = new OutfitSerializableFloatProperty();
					MenuScene.SetField(property, "name", MenuOutfits.PropertyNames[p]);
					property.SetValue(entry.properties[p]);
					properties.Add(property);
				}
			}
			typeItems[entry.type].Add(new OutfitItemData
			{
				outfitItemName = entry.name,
				outfitItemID = id,
				price = entry.price,
				species = entry.price > 0 ? OutfitItemButton.Species.BUY : OutfitItemButton.Species.VIDEO,
				state = OutfitItemPurchaseState.locked,
				outfitPrefab = prefabs[id],
				properties = properties
			});
		}
		for (int type = 0; type < typeItems.Length; type++)
		{
			outfits.items.Add(new OutfitItemTypeData { typeName = MenuOutfits.TypeNames[type], typeID = type, equipedItemID = -1, selectedItemID = -1, itemsData = typeItems[type].ToArray() });
		}

		// The selected item's properties (text) and the equipped outfit's totals (bars).
		outfits.propertyDisplayers = new List<OutfitPropertyDisplayer>();
		outfits.totalPropertyDisplayers = new List<OutfitBarPropertyDisplayer>();
		foreach (string propertyName in MenuOutfits.PropertyNames)
		{
			OutfitTextPropertyDisplayer text = MenuOutfits.Ui("Property " + propertyName, root).AddComponent<OutfitTextPropertyDisplayer>();
			text.propertyName = propertyName;
			text.propertyValueText = MenuOutfits.Label("Value", text.transform, "");
			text.propertyIcon = MenuOutfits.Ui("Icon", text.transform).AddComponent<Image>();
			outfits.propertyDisplayers.Add(text);
			OutfitBarPropertyDisplayer bar = MenuOutfits.Ui("Total " + propertyName, root).AddComponent<OutfitBarPropertyDisplayer>();
			bar.propertyName = propertyName;
			bar.separationsAmount = 10;
			bar.mode = OutfitBarPropertyDisplayer.FloatPropertyDrawerMode.percistent;
			Image fill = MenuOutfits.Ui("Fill", bar.transform).AddComponent<Image>();
			fill.rectTransform.sizeDelta = new Vector2(300f, 30f);
			bar.propertyValueRect = fill.rectTransform;
			outfits.totalPropertyDisplayers.Add(bar);
		}

		// Rows of four outfits and an icon per outfit.
		outfits.listDataOutfit = root.gameObject.AddComponent<ListDataOutfit>();
		outfits.listDataOutfit.dataOutfits = new List<DataOutfit>();
		outfits.listDataOutfit.icon = new List<Sprite>();
		for (int id = 0; id < MenuOutfits.Items.Length; id += MenuOutfits.OutfitsPerRow)
		{
			outfits.listDataOutfit.dataOutfits.Add(new DataOutfit { startOutfit = id, endOutfit = Mathf.Min(id + MenuOutfits.OutfitsPerRow, MenuOutfits.Items.Length) });
		}
		for (int id = 0; id < MenuOutfits.Items.Length; id++)
		{
			outfits.listDataOutfit.icon.Add(MenuScene.Sprite(128, 128));
		}
		outfits.scroller = MenuOutfits.Scroller(root, "OutfitList");
		outfits.contentHolders = outfits.scroller.GetComponent<ScrollRect>().content;
		outfits.cellViewPrefab = MenuOutfits.OutfitCellView(outfits);
		// The inspector's click calls of each button (the stand-in's UnityEvent has no persistent calls to copy).
		outfits.scroller.cellViewInstantiated = (EnhancedScroller s, EnhancedScrollerCellView cellView) =>
		{
			foreach (OutfitItemButton button in cellView.GetComponentsInChildren<OutfitItemButton>(true))
			{
				button.GetComponent<Button>().onClick.AddListener(button.HandleClick);
				button.price.GetComponent<Button>().onClick.AddListener(button.PurchaseSelectedItem);
				button.video.GetComponent<Button>().onClick.AddListener(button.ButtonWatchVideo);
				button.claim.GetComponent<Button>().onClick.AddListener(button.Claim);
			}
		};
		MenuScene.SetField(outfits, "selectedHolder", MenuOutfits.Selected(root));
		MenuOutfits.Button("ButtonClose", root, () => menu.ActivateOutfitCanvasManager(false));

		Transform confirm = dialogs.Find("offOutfit/dialogOutfit1");
		MenuOutfits.Label("Text", confirm, "Buy this outfit?");
		MenuOutfits.Button("ButtonYes", confirm, outfits.AcceptPurchaseSelectedItem);
		MenuOutfits.Button("ButtonNo", confirm, () => outfits.ActivateDialog1(false));
		Transform noMoney = dialogs.Find("offOutfit/dialogOutfit2");
		MenuOutfits.Label("Text", noMoney, "Not enough coins");
		MenuOutfits.Button("ButtonOk", noMoney, () => outfits.ActivateDialog2(false));
	}

	/// <summary>
	/// A stickman model: a StickmanAnimationController with one StickmanAnimationLimb (and its graphic) per limb.
	/// </summary>
	private static StickmanAnimationController Model(Transform parent, string name)
	{
		GameObject go = MenuOutfits.Ui(name, parent);
		StickmanAnimationController controller = go.AddComponent<StickmanAnimationController>();
		StickmanAnimationLimb[] limbs = new StickmanAnimationLimb[MenuOutfits.LimbNames.Length];
		for (int i = 0; i < limbs.Length; i++)
		{
			GameObject limbObject = new GameObject(MenuOutfits.LimbNames[i]);
			limbObject.transform.SetParent(MenuOutfits.LimbParents[i] < 0 ? go.transform : limbs[MenuOutfits.LimbParents[i]].transform, false);
			StickmanAnimationLimb limb = limbObject.AddComponent<StickmanAnimationLimb>();
			MenuScene.SetField(limb, "limbName", MenuOutfits.LimbNames[i]);
			limb.limb = limbObject.transform;
			limb.spriteRenderer = limbObject.AddComponent<SpriteRenderer>();
			limb.spriteRenderer.sprite = MenuScene.Sprite(32, 64);
			limbs[i] = limb;
		}
		controller.animationLimbs = limbs;
		return controller;
	}

	/// <summary>
	/// A row of the outfit list: four item buttons, each with its name, icon, price / video / claim / event buttons and
	/// its locked and equipped marks.
	/// </summary>
	private static EnhancedScrollerCellView OutfitCellView(OutfitCanvasManager outfits)
	{
		GameObject cell = new GameObject("OutfitCell", typeof(RectTransform));
		cell.GetComponent<RectTransform>().sizeDelta = new Vector2(1080f, 300f);
		CellviewOutfit cellView = cell.AddComponent<CellviewOutfit>();
		cellView.cellIdentifier = "Outfit";
		List<OutfitItemButton> buttons = new List<OutfitItemButton>();
		for (int i = 0; i < MenuOutfits.OutfitsPerRow; i++)
		{
			GameObject buttonObject = MenuOutfits.Ui("OutfitButton" + i, cell.transform);
			buttonObject.AddComponent<Image>();
			buttonObject.AddComponent<Button>();
			OutfitItemButton button = buttonObject.AddComponent<OutfitItemButton>();
			button.manager = outfits;
			button.nameText = MenuOutfits.Label("NameText", buttonObject.transform, "");
			button.icon = MenuOutfits.Ui("Icon", buttonObject.transform).AddComponent<Image>();
			button.price = MenuOutfits.Button("Price", buttonObject.transform, null);
			button.itemPriceText = MenuOutfits.Label("PriceText", button.price.transform, "");
			button.video = MenuOutfits.Button("Video", buttonObject.transform, null);
			button.itemVideoText = MenuOutfits.Label("VideoText", button.video.transform, "Watch");
			button.targetVideoText = MenuOutfits.Label("TargetText", button.video.transform, "");
			button.claim = MenuOutfits.Button("Claim", buttonObject.transform, null);
			button.claim.SetActive(false);
			button.eventButton = MenuOutfits.Ui("Event", buttonObject.transform);
			button.eventText = MenuOutfits.Label("EventText", button.eventButton.transform, "");
			button.locked = MenuOutfits.Ui("Locked", buttonObject.transform);
			button.locked.AddComponent<Image>();
			button.equipIcon = MenuOutfits.Ui("EquipIcon", buttonObject.transform);
			button.equipIcon.AddComponent<Image>();
			buttons.Add(button);
		}
		MenuScene.SetField(cellView, "buttons", buttons);
		Frames.MakePrefab(cell);
		return cellView;
	}

	private static void BuildPoses(StuntShopManager poses, MenuCanvas menu, Transform dialogs)
	{
		Transform root = poses.transform;
		poses.preview = MenuOutfits.Ui("Preview", root).transform;
		poses.spinePreview = MenuOutfits.Ui("SpinePreview", poses.preview).AddComponent<SkeletonGraphic>();
		poses.stuntNameText = MenuOutfits.Label("StuntNameText", root, "");
		poses.stuntCellLeft = MenuOutfits.StuntCell(poses, "StuntCellLeft");
		poses.stuntCellRight = MenuOutfits.StuntCell(poses, "StuntCellRight");

		// Every stunt GameData names, its icon, in rows of three; the first two are free.
		List<StuntInfo> stunts = GameData.instance.GetStuntsInfo();
		poses.stuntIcons = new StuntIcon[stunts.Count];
		poses.listDataStunt = root.gameObject.AddComponent<ListDataStunt>();
		poses.listDataStunt.dataStunts = new List<DataStunt>();
		for (int id = 0; id < stunts.Count; id++)
		{
			Sprite sprite = MenuScene.Sprite(128, 128);
			sprite.name = stunts[id].keyName;
			poses.stuntIcons[id] = new StuntIcon { stuntName = stunts[id].keyName, stuntSprite = sprite };
			if (id % MenuOutfits.StuntsPerRow == 0)
			{
				poses.listDataStunt.dataStunts.Add(new DataStunt { stunts = new List<Stunt>() });
			}
			poses.listDataStunt.dataStunts[id / MenuOutfits.StuntsPerRow].stunts.Add(new Stunt { idPose = id, nameKey = stunts[id].keyName, price = (id < 2 ? 0 : 100 * id).ToString(), sprite = sprite });
		}
		poses.scroller = MenuOutfits.Scroller(root, "StuntList");
		poses.content = poses.scroller.GetComponent<ScrollRect>().content;
		poses.cellViewPrefab = MenuOutfits.StuntCellView();
		poses.scroller.cellViewInstantiated = (EnhancedScroller s, EnhancedScrollerCellView cellView) =>
		{
			foreach (ShopStuntButton button in cellView.GetComponentsInChildren<ShopStuntButton>(true))
			{
				button.GetComponent<Button>().onClick.AddListener(button.HandleClick);
			}
		};
		MenuScene.SetField(poses, "selectedHolder", MenuOutfits.Selected(root));

		// Where a stunt dragged out of a cell is let go.
		GameObject dragBackObject = MenuOutfits.Ui("DragBack", root);
		Image dragBackImage = dragBackObject.AddComponent<Image>();
		StuntShopDragBack dragBack = dragBackObject.AddComponent<StuntShopDragBack>();
		dragBack.stuntShopManager = poses;
		dragBack.mainButtonHolder = dragBackObject.transform;
		dragBack.animator = dragBackObject.AddComponent<Animator>();
		dragBack.raycastTargets = new Graphic[] { dragBackImage };
		MenuOutfits.Button("ButtonClose", root, () => menu.ActivatePoseCanvasManager(false));

		Transform confirm = dialogs.Find("offPose/dialogPose1");
		MenuOutfits.Label("Text", confirm, "Buy this pose?");
		MenuOutfits.Button("ButtonYes", confirm, poses.AcceptPurchaseSelectedItem);
		MenuOutfits.Button("ButtonNo", confirm, () => poses.ActivateDialog1(false));
		Transform noMoney = dialogs.Find("offPose/dialogPose2");
		MenuOutfits.Label("Text", noMoney, "Not enough coins");
		MenuOutfits.Button("ButtonOk", noMoney, () => poses.ActivateDialog2(false));
	}

	private static ShopStuntInventoryCell StuntCell(StuntShopManager poses, string name)
	{
		GameObject go = MenuOutfits.Ui(name, poses.transform);
		go.AddComponent<Image>();
		ShopStuntInventoryCell cell = go.AddComponent<ShopStuntInventoryCell>();
		cell.stuntShopManager = poses;
		cell.stuntIconImage = MenuOutfits.Ui("Icon", go.transform).AddComponent<Image>();
		go.AddComponent<Button>().onClick.AddListener(cell.HandleClick);
		return cell;
	}

	/// <summary>
	/// A row of the pose list: three stunt buttons (indexes 0 to 2) with their name, price, icon and state colours.
	/// </summary>
	private static EnhancedScrollerCellView StuntCellView()
	{
		GameObject cell = new GameObject("StuntCell", typeof(RectTransform));
		cell.GetComponent<RectTransform>().sizeDelta = new Vector2(1080f, 300f);
		CellViewStunt cellView = cell.AddComponent<CellViewStunt>();
		cellView.cellIdentifier = "Stunt";
		List<ShopStuntButton> buttons = new List<ShopStuntButton>();
		for (int i = 0; i < MenuOutfits.StuntsPerRow; i++)
		{
			GameObject buttonObject = MenuOutfits.Ui("StuntButton" + i, cell.transform);
			ShopStuntButton button = buttonObject.AddComponent<ShopStuntButton>();
			button.index = i;
			button.background = buttonObject.AddComponent<Image>();
			buttonObject.AddComponent<Button>();
			button.nameText = MenuOutfits.Label("NameText", buttonObject.transform, "");
			button.priceText = MenuOutfits.Label("PriceText", buttonObject.transform, "");
			button.icon = MenuOutfits.Ui("Icon", buttonObject.transform).AddComponent<Image>();
			button.colors = new StuntButtonStatesColors { lockedColor = Color.gray, unlockedColor = Color.white, equipedColor = Color.green };
			buttons.Add(button);
		}
		MenuScene.SetField(cellView, "buttons", buttons);
		Frames.MakePrefab(cell);
		return cellView;
	}

	/// <summary>
	/// The gift box offers the video helmet (id 2) for a watched video.
	/// </summary>
	private static void BuildGiftBox(GiftBoxPopup gift, MenuCanvas menu)
	{
		Transform root = gift.transform;
		gift.group1 = MenuOutfits.Ui("Group1", root).GetComponent<RectTransform>();
		gift.group2 = MenuOutfits.Ui("Group2", root).GetComponent<RectTransform>();
		gift.outfitSelected = 2;
		MenuOutfits.Label("Text", gift.group1, "Watch a video for a Viking helmet");
		MenuOutfits.Button("ButtonWatchVideo", gift.group1, gift.ButtonWatchVideo);
		MenuOutfits.Button("ButtonClose", gift.group1, () => menu.ActivateGiftBoxPopup(false));
	}

	/// <summary>
	/// The reward effect (a burst of coins) and who hands it out (Res, PoolingObject).
	/// </summary>
	private static void BuildEffects()
	{
		GameObject coin = new GameObject("Coin", typeof(RectTransform));
		coin.AddComponent<Image>().sprite = MenuScene.Sprite(64, 64);
		Frames.MakePrefab(coin);
		// Made inactive: EffectParticle's Awake would otherwise destroy it (it has no parent). As a prefab it is shown.
		GameObject effect = new GameObject("SpawnEffect", typeof(RectTransform));
		effect.SetActive(false);
		EffectParticle particle = effect.AddComponent<EffectParticle>();
		MenuScene.SetField(particle, "prefab", coin);
		MenuScene.SetField(particle, "timeDelay", 0.05f);
		MenuScene.SetField(particle, "count", 5);
		Frames.MakePrefab(effect);
		effect.SetActive(true);
		new GameObject("PoolingObject").AddComponent<PoolingObject>();
		new GameObject("Res").AddComponent<Res>().spawnEffect = particle;
	}

	private static EnhancedScroller Scroller(Transform parent, string name)
	{
		GameObject scroller = MenuOutfits.Ui(name, parent);
		ScrollRect scrollRect = scroller.AddComponent<ScrollRect>();
		scrollRect.viewport = MenuOutfits.Ui("Viewport", scroller.transform).GetComponent<RectTransform>();
		scrollRect.content = MenuOutfits.Ui("Content", scrollRect.viewport).GetComponent<RectTransform>();
		return scroller.AddComponent<EnhancedScroller>();
	}

	private static Transform Selected(Transform parent)
	{
		GameObject selected = MenuOutfits.Ui("Selected", parent);
		selected.AddComponent<Image>();
		selected.SetActive(false);
		return selected.transform;
	}

	private static GameObject Ui(string name, Transform parent)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		return go;
	}

	private static Text Label(string name, Transform parent, string text)
	{
		Text label = MenuOutfits.Ui(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A button (its image and Button); onClick null leaves its click to be wired later.
	/// </summary>
	private static GameObject Button(string name, Transform parent, Action onClick)
	{
		GameObject go = MenuOutfits.Ui(name, parent);
		go.AddComponent<Image>();
		Button button = go.AddComponent<Button>();
		if (onClick != null)
		{
			button.onClick.AddListener(() => onClick());
		}
		return go;
	}
}
