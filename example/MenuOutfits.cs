// The menu's outfit screen, pose (stunt) screen and gift box popup: the objects and inspector fields they hold (the
// items, models, lists, dialogs), the top bar and the reward effect. MenuScene.Build calls it after MenuShops.Build.
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class MenuOutfits
{
	// In the order OutfitCanvasManager reads them (GameData.outfitItemsPropertiesNames).
	public static readonly string[] PropertyNames = { "Bullet protection", "Collision protection", "Agility", "Style" };

	// By id: type (0 helmet, 1 chest, 2 arms, 3 feet), name, price (0: had by a video), the four properties.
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

	/// <summary>
	/// Indexed by an item's type number, so each type in Items must be 0 to 3. BuildOutfits makes
	/// one type group per entry here, in this order.
	/// </summary>
	private static readonly string[] TypeNames = { "Helmet", "Chest", "Arms", "Feet" };

	/// <summary>
	/// Items per outfit row and also the number of buttons in each row cell. With seven items this
	/// gives rows 0–3 and 4–6.
	/// </summary>
	public const int OutfitsPerRow = 4;

	/// <summary>
	/// Stunts per row and buttons per stunt cell. For example, stunt 4 lands in row 1 (4 / 3).
	/// </summary>
	public const int StuntsPerRow = 3;

	/// <summary>
	/// Property names are set on the game data before the outfit screen reads them. The "Dialog"
	/// child of the shop manager must already exist, since Dialogs looks up its confirm and
	/// no-money children by path.
	/// </summary>
	public static void Build(MenuCanvas menu)
	{
		MenuShops.EnsureGameData().outfitItemsPropertiesNames = MenuOutfits.PropertyNames;
		menu.coinGroup.AddComponent<TopBar>();
		MenuOutfits.BuildEffects();
		// Find returns null if the shop manager has no "Dialog" child; the later lookups in
		// Dialogs then throw.
		Transform dialogs = menu.shopManager.transform.Find("Dialog");
		MenuOutfits.BuildOutfits(menu.outfitCanvasManager, menu.player, dialogs, () => menu.ActivateOutfitCanvasManager(false));
		MenuOutfits.BuildPoses(menu.stuntShopManager, menu, dialogs);
		// The gift box offers the video helmet (id 2) for a watched video.
		GiftBoxPopup gift = menu.giftBoxPopup.GetComponent<GiftBoxPopup>();
		gift.group1 = MenuScene.Child(gift.transform, "Group1").GetComponent<RectTransform>();
		gift.group2 = MenuScene.Child(gift.transform, "Group2").GetComponent<RectTransform>();
		gift.outfitSelected = 2;
		MenuScene.Text(gift.group1, "Text", "Watch a video for a Viking helmet");
		MenuScene.Button(gift.group1, "ButtonWatchVideo", null, gift.ButtonWatchVideo);
		MenuScene.Button(gift.group1, "ButtonClose", null, () => menu.ActivateGiftBoxPopup(false));
	}

	// A level canvas's outfit screen with the shop it buys through (its dialogs; the balance is the HUD's), its pose
	// shop (the HUD's stunt icons), and the abilities screen with its button before the run. The outfit screen is awake
	// but faded out as the level starts (as the menu's shop is), so it hands the saved outfit's protection to the
	// level's player.
	public static void BuildLevel(CanvasManager canvas)
	{
		// A level has no menu to inherit from, so it sets the same property names itself.
		MenuShops.EnsureGameData().outfitItemsPropertiesNames = MenuOutfits.PropertyNames;
		canvas.shopManager = MenuScene.Child(canvas.transform, "Shop").AddComponent<ShopManager>();
		canvas.shopManager.moneyText = canvas.inGameCanvasController.moneyText;
		canvas.outfitCanvasManager = MenuScene.Child(canvas.transform, "Outfits").AddComponent<OutfitCanvasManager>();
		canvas.outfitCanvasManager.shopManager = canvas.shopManager;
		canvas.outfitCanvasManager.gameObject.AddComponent<CanvasGroup>().alpha = 0f;
		// Links the shop back to the outfit screen, alongside the outfit screen's own shopManager
		// link.
		MenuScene.SetField(canvas.shopManager, "outfitGroup", canvas.outfitCanvasManager);
		// Reuses the HUD's stunts manager instead of building a second pose shop.
		canvas.stuntShopManager = canvas.inGameCanvasController.stuntsManager;
		MenuScene.SetField(canvas.shopManager, "stuntShopManager", canvas.stuntShopManager);
		// The outfit screen's own transform stands in for the player here, so the main model is a
		// child of the screen. The dialogs come from MenuShops.BuildDialogs.
		MenuOutfits.BuildOutfits(canvas.outfitCanvasManager, canvas.outfitCanvasManager.transform, MenuShops.BuildDialogs(canvas.shopManager), () => canvas.ActivateOutfitCanvasManager(false));
		canvas.abilitiesCanvas = MenuShops.BuildAbilities(canvas);
		// The abilities button sits in the HUD's before-start group, which opens the abilities
		// canvas built on the line above.
		MenuScene.Button(canvas.inGameCanvasController.beforeStartGroup.transform, "ButtonAbilities", "Abilities", () => canvas.ActivateAbilitiesCanvas(true));
	}

	// The outfit item prefabs by id (also a player's EquipmentPlayerHolder.equipmentItemsPrefabs): each on its limb,
	// chest, arms and feet items with their sub-items on the other limbs.
	public static Transform[] ItemPrefabs()
	{
		// Array index equals item id, so prefabs[id] matches Items[id]. Each call creates a new
		// set of prefabs.
		Transform[] prefabs = new Transform[MenuOutfits.Items.Length];
		for (int id = 0; id < prefabs.Length; id++)
		{
			string name = MenuOutfits.Items[id].name;
			// Type 3, and any other value, falls to the default, producing a feet item.
			switch (MenuOutfits.Items[id].type)
			{
				case 0:
					prefabs[id] = MenuOutfits.ItemPrefab<HelmetItem>(name, "head");
					break;
				case 1:
					// A chest item sits on "body". Its spine1Item sub-item also sits on "body",
					// and spine2Item sits on "hips".
					prefabs[id] = MenuOutfits.ItemPrefab<ChestItem>(name, "body", ("spine1Item", "body"), ("spine2Item", "hips"));
					break;
				case 2:
					prefabs[id] = MenuOutfits.ItemPrefab<ArmsItem>(name, "upperarm_r", ("rarm2Item", "forearm_r"), ("larm1Item", "upperarm_l"), ("larm2Item", "forearm_l"));
					break;
				default:
					// Both rleg2Item and rleg3Item attach to "shin_r", and both left lower parts
					// attach to "shin_l".
					prefabs[id] = MenuOutfits.ItemPrefab<FootsItem>(name, "thigh_r", ("rleg2Item", "shin_r"), ("rleg3Item", "shin_r"), ("lleg1Item", "thigh_l"), ("lleg2Item", "shin_l"), ("lleg3Item", "shin_l"));
					break;
			}
		}
		return prefabs;
	}

	/// <summary>
	/// The main item sits on the root object. Each sub-item is a child node named after its field,
	/// placed on its own limb and stored into that field of the main item. The whole tree is then
	/// made a prefab.
	/// </summary>
	private static Transform ItemPrefab<T>(string name, string limb, params (string field, string limb)[] subItems) where T : OutfitItem
	{
		GameObject go = new GameObject(name);
		T item = MenuOutfits.Place<T>(go, limb);
		foreach ((string field, string limb) sub in subItems)
		{
			// For example, "Vest" gets a child "spine1Item" targeting "body", assigned to its
			// spine1Item field.
			MenuScene.SetField(item, sub.field, MenuOutfits.Place<OutfitItem>(MenuScene.Node(go.transform, sub.field), sub.limb));
		}
		Frames.MakePrefab(go);
		return go.transform;
	}

	private static T Place<T>(GameObject go, string limb) where T : OutfitItem
	{
		// Every item, main or sub, gets a blank 64×64 sprite and the same offsets and modifiers.
		go.AddComponent<SpriteRenderer>().sprite = MenuScene.Sprite(64, 64);
		T item = go.AddComponent<T>();
		item.targetLimbName = limb;
		item.localPosition = new Vector3(0f, 0.05f, 0f);
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.positionModifier = 100f;
		item.scaleModifier = 100f;
		item.rootScaleModifier = 1f;
		return item;
	}

	private static void BuildOutfits(OutfitCanvasManager outfits, Transform player, Transform dialogs, UnityAction close)
	{
		Transform root = outfits.transform;
		outfits.nameText = MenuScene.Text(root, "NameText");
		// Two models: a preview inside the screen, and the main one under the given player
		// transform.
		outfits.animationController = MenuOutfits.Model(root, "PreviewModel");
		outfits.stickmanModelRectTransform = outfits.animationController.GetComponent<RectTransform>();
		// The main model (on the menu's player, or a level's screen) wears the equipped outfit.
		outfits.animationController2 = MenuOutfits.Model(player, "PlayerModel");

		Transform[] prefabs = MenuOutfits.ItemPrefabs();
		outfits.items = new List<OutfitItemTypeData>();
		// Each type scans all items, and items keep their global id. Type 0 holds ids 0–2, type 1
		// ids 3–4, type 2 id 5 and type 3 id 6.
		for (int type = 0; type < MenuOutfits.TypeNames.Length; type++)
		{
			List<OutfitItemData> typeItems = new List<OutfitItemData>();
			for (int id = 0; id < MenuOutfits.Items.Length; id++)
			{
				var entry = MenuOutfits.Items[id];
				if (entry.type != type)
				{
					continue;
				}
				List<OutfitSerializableFloatProperty> properties = new List<OutfitSerializableFloatProperty>();
				for (int p = 0; p < MenuOutfits.PropertyNames.Length; p++)
				{
					// Zero properties are left out. For example, Cap gets Bullet protection 5,
					// Collision protection 10 and Style 5, with no Agility entry.
					if (entry.properties[p] > 0f)
					{
						OutfitSerializableFloatProperty property = new OutfitSerializableFloatProperty();
						MenuScene.SetField(property, "name", MenuOutfits.PropertyNames[p]);
						property.SetValue(entry.properties[p]);
						properties.Add(property);
					}
				}
				// A price above zero makes a BUY item and zero makes a VIDEO item, so only Viking
				// is VIDEO. Every item starts locked.
				typeItems.Add(new OutfitItemData { outfitItemName = entry.name, outfitItemID = id, price = entry.price, species = entry.price > 0 ? OutfitItemButton.Species.BUY : OutfitItemButton.Species.VIDEO, state = OutfitItemPurchaseState.locked, outfitPrefab = prefabs[id], properties = properties });
			}
			// -1 means no item of this type is equipped or selected yet.
			outfits.items.Add(new OutfitItemTypeData { typeName = MenuOutfits.TypeNames[type], typeID = type, equipedItemID = -1, selectedItemID = -1, itemsData = typeItems.ToArray() });
		}

		// The selected item's properties (text) and the equipped outfit's totals (bars).
		outfits.propertyDisplayers = new List<OutfitPropertyDisplayer>();
		outfits.totalPropertyDisplayers = new List<OutfitBarPropertyDisplayer>();
		// Per property, a text displayer for the selected item and a 10-step bar for the equipped
		// total are both made.
		foreach (string propertyName in MenuOutfits.PropertyNames)
		{
			OutfitTextPropertyDisplayer text = MenuScene.Child(root, "Property " + propertyName).AddComponent<OutfitTextPropertyDisplayer>();
			text.propertyName = propertyName;
			text.propertyValueText = MenuScene.Text(text.transform, "Value");
			text.propertyIcon = MenuScene.Child(text.transform, "Icon").AddComponent<Image>();
			outfits.propertyDisplayers.Add(text);
			OutfitBarPropertyDisplayer bar = MenuScene.Child(root, "Total " + propertyName).AddComponent<OutfitBarPropertyDisplayer>();
			bar.propertyName = propertyName;
			bar.separationsAmount = 10;
			bar.mode = OutfitBarPropertyDisplayer.FloatPropertyDrawerMode.percistent;
			bar.propertyValueRect = MenuScene.Image(bar.transform, "Fill", 300, 30).rectTransform;
			outfits.totalPropertyDisplayers.Add(bar);
		}

		// Rows of four outfits and an icon per outfit.
		outfits.listDataOutfit = root.gameObject.AddComponent<ListDataOutfit>();
		outfits.listDataOutfit.dataOutfits = new List<DataOutfit>();
		outfits.listDataOutfit.icon = new List<Sprite>();
		for (int id = 0; id < MenuOutfits.Items.Length; id++)
		{
			// A new row starts every four ids. The Min caps the last row at the item count: id 4
			// gives a row from 4 to 7, not 8.
			if (id % MenuOutfits.OutfitsPerRow == 0)
			{
				outfits.listDataOutfit.dataOutfits.Add(new DataOutfit { startOutfit = id, endOutfit = Mathf.Min(id + MenuOutfits.OutfitsPerRow, MenuOutfits.Items.Length) });
			}
			// One blank icon per item, so icon indexes match item ids.
			outfits.listDataOutfit.icon.Add(MenuScene.Sprite(128, 128));
		}
		outfits.scroller = MenuScene.Scroller(root, "OutfitList");
		outfits.contentHolders = outfits.scroller.GetComponent<ScrollRect>().content;
		// The callback wires four buttons on each cell's OutfitItemButton: the item itself, price,
		// video and claim.
		MenuScene.WireCells<OutfitItemButton>(outfits.scroller, button =>
		{
			button.GetComponent<Button>().onClick.AddListener(button.HandleClick);
			button.price.GetComponent<Button>().onClick.AddListener(button.PurchaseSelectedItem);
			button.video.GetComponent<Button>().onClick.AddListener(button.ButtonWatchVideo);
			button.claim.GetComponent<Button>().onClick.AddListener(button.Claim);
		});

		// A row: four item buttons with their name, icon, price / video / claim / event buttons and marks.
		CellviewOutfit cellView = MenuScene.CellView<CellviewOutfit>("OutfitCell", 300f, "Outfit");
		List<OutfitItemButton> buttons = new List<OutfitItemButton>();
		// Builds as many buttons as OutfitsPerRow, matching the row size used in the row data
		// above.
		for (int i = 0; i < MenuOutfits.OutfitsPerRow; i++)
		{
			OutfitItemButton button = MenuScene.Button(cellView.transform, "OutfitButton" + i).gameObject.AddComponent<OutfitItemButton>();
			button.manager = outfits;
			button.nameText = MenuScene.Text(button.transform, "NameText");
			button.icon = MenuScene.Child(button.transform, "Icon").AddComponent<Image>();
			button.price = MenuScene.Button(button.transform, "Price").gameObject;
			button.itemPriceText = MenuScene.Text(button.price.transform, "PriceText");
			button.video = MenuScene.Button(button.transform, "Video").gameObject;
			button.itemVideoText = MenuScene.Text(button.video.transform, "VideoText", "Watch");
			button.targetVideoText = MenuScene.Text(button.video.transform, "TargetText");
			button.claim = MenuScene.Button(button.transform, "Claim").gameObject;
			// Claim starts hidden.
			button.claim.SetActive(false);
			button.eventButton = MenuScene.Child(button.transform, "Event");
			button.eventText = MenuScene.Text(button.eventButton.transform, "EventText");
			button.locked = MenuScene.Image(button.transform, "Locked").gameObject;
			button.equipIcon = MenuScene.Image(button.transform, "EquipIcon").gameObject;
			buttons.Add(button);
		}
		// The buttons list is stored before the cell becomes a prefab, so the prefab carries it.
		MenuScene.SetField(cellView, "buttons", buttons);
		Frames.MakePrefab(cellView.gameObject);
		outfits.cellViewPrefab = cellView;
		// The selected holder is a hidden image made by Selected.
		MenuScene.SetField(outfits, "selectedHolder", MenuOutfits.Selected(root));
		MenuScene.Button(root, "ButtonClose", null, close);
		// Resolves "offOutfit/dialogOutfit1" and "offOutfit/dialogOutfit2" under the dialogs
		// transform.
		MenuOutfits.Dialogs(dialogs, "offOutfit/dialogOutfit", "Buy this outfit?", outfits.AcceptPurchaseSelectedItem, () => outfits.ActivateDialog1(false), () => outfits.ActivateDialog2(false));
	}

	// The confirm dialog (path + "1") and the not-enough-coins one (path + "2").
	private static void Dialogs(Transform dialogs, string path, string question, UnityAction yes, UnityAction no, UnityAction ok)
	{
		// A missing child makes Find return null, and the following Text call gets a null parent.
		Transform confirm = dialogs.Find(path + "1");
		MenuScene.Text(confirm, "Text", question);
		MenuScene.Button(confirm, "ButtonYes", null, yes);
		MenuScene.Button(confirm, "ButtonNo", null, no);
		Transform noMoney = dialogs.Find(path + "2");
		MenuScene.Text(noMoney, "Text", "Not enough coins");
		MenuScene.Button(noMoney, "ButtonOk", null, ok);
	}

	// A stickman model: a StickmanAnimationController with a StickmanAnimationLimb (and its graphic) per limb.
	private static StickmanAnimationController Model(Transform parent, string name)
	{
		GameObject go = MenuScene.Child(parent, name);
		StickmanAnimationController controller = go.AddComponent<StickmanAnimationController>();
		// One limb per entry of PlayerBuilder.LimbNames, in that order.
		StickmanAnimationLimb[] limbs = new StickmanAnimationLimb[PlayerBuilder.LimbNames.Length];
		for (int i = 0; i < limbs.Length; i++)
		{
			// A negative parent index puts the limb under the model's root. Otherwise it goes
			// under an earlier limb, so each parent index must be lower than the limb's own index,
			// or limbs[parent] is still null.
			GameObject limbObject = MenuScene.Node(PlayerBuilder.LimbParents[i] < 0 ? go.transform : limbs[PlayerBuilder.LimbParents[i]].transform, PlayerBuilder.LimbNames[i]);
			StickmanAnimationLimb limb = limbObject.AddComponent<StickmanAnimationLimb>();
			MenuScene.SetField(limb, "limbName", PlayerBuilder.LimbNames[i]);
			limb.limb = limbObject.transform;
			limb.spriteRenderer = limbObject.AddComponent<SpriteRenderer>();
			limb.spriteRenderer.sprite = MenuScene.Sprite(32, 64);
			limbs[i] = limb;
		}
		controller.animationLimbs = limbs;
		return controller;
	}

	// Each stunt GameData names with its icon (a blank sprite named by the stunt's key).
	internal static StuntIcon[] StuntIcons()
	{
		// The icons come out in GetStuntsInfo order, so icon i belongs to stunt i.
		return GameData.instance.GetStuntsInfo().ConvertAll(stunt =>
		{
			Sprite sprite = MenuScene.Sprite(128, 128);
			sprite.name = stunt.keyName;
			return new StuntIcon { stuntName = stunt.keyName, stuntSprite = sprite };
		}).ToArray();
	}

	private static void BuildPoses(StuntShopManager poses, MenuCanvas menu, Transform dialogs)
	{
		Transform root = poses.transform;
		poses.preview = MenuScene.Child(root, "Preview").transform;
		poses.spinePreview = MenuScene.Child(poses.preview, "SpinePreview").AddComponent<SkeletonGraphic>();
		poses.stuntNameText = MenuScene.Text(root, "StuntNameText");
		poses.stuntCellLeft = MenuOutfits.StuntCell(poses, "StuntCellLeft");
		poses.stuntCellRight = MenuOutfits.StuntCell(poses, "StuntCellRight");

		// Every stunt GameData names, its icon, in rows of three; the first two are free.
		List<StuntInfo> stunts = GameData.instance.GetStuntsInfo();
		// StuntIcons calls GetStuntsInfo again, so stuntIcons[id] below assumes both calls return
		// the same stunts in the same order.
		poses.stuntIcons = MenuOutfits.StuntIcons();
		poses.listDataStunt = root.gameObject.AddComponent<ListDataStunt>();
		poses.listDataStunt.dataStunts = new List<DataStunt>();
		for (int id = 0; id < stunts.Count; id++)
		{
			Sprite sprite = poses.stuntIcons[id].stuntSprite;
			if (id % MenuOutfits.StuntsPerRow == 0)
			{
				poses.listDataStunt.dataStunts.Add(new DataStunt { stunts = new List<Stunt>() });
			}
			// The row is id / 3. The price is a string: ids 0 and 1 give "0", and id 5 gives
			// "500".
			poses.listDataStunt.dataStunts[id / MenuOutfits.StuntsPerRow].stunts.Add(new Stunt { idPose = id, nameKey = stunts[id].keyName, price = (id < 2 ? 0 : 100 * id).ToString(), sprite = sprite });
		}
		poses.scroller = MenuScene.Scroller(root, "StuntList");
		poses.content = poses.scroller.GetComponent<ScrollRect>().content;
		MenuScene.WireCells<ShopStuntButton>(poses.scroller, button => button.GetComponent<Button>().onClick.AddListener(button.HandleClick));

		// A row: three stunt buttons (indexes 0 to 2) with their name, price, icon and state colours.
		CellViewStunt cellView = MenuScene.CellView<CellViewStunt>("StuntCell", 300f, "Stunt");
		List<ShopStuntButton> buttons = new List<ShopStuntButton>();
		for (int i = 0; i < MenuOutfits.StuntsPerRow; i++)
		{
			Button buttonObject = MenuScene.Button(cellView.transform, "StuntButton" + i);
			ShopStuntButton button = buttonObject.gameObject.AddComponent<ShopStuntButton>();
			// The index is the button's position in its row, from 0 to 2, not the stunt id.
			button.index = i;
			button.background = buttonObject.image;
			button.nameText = MenuScene.Text(button.transform, "NameText");
			button.priceText = MenuScene.Text(button.transform, "PriceText");
			button.icon = MenuScene.Child(button.transform, "Icon").AddComponent<Image>();
			button.colors = new StuntButtonStatesColors { lockedColor = Color.gray, unlockedColor = Color.white, equipedColor = Color.green };
			buttons.Add(button);
		}
		MenuScene.SetField(cellView, "buttons", buttons);
		Frames.MakePrefab(cellView.gameObject);
		poses.cellViewPrefab = cellView;
		MenuScene.SetField(poses, "selectedHolder", MenuOutfits.Selected(root));

		// Where a stunt dragged out of a cell is let go.
		Image dragBackImage = MenuScene.Image(root, "DragBack");
		StuntShopDragBack dragBack = dragBackImage.gameObject.AddComponent<StuntShopDragBack>();
		dragBack.stuntShopManager = poses;
		dragBack.mainButtonHolder = dragBack.transform;
		dragBack.animator = dragBack.gameObject.AddComponent<Animator>();
		// The drag-back image is the only raycast target listed.
		dragBack.raycastTargets = new Graphic[] { dragBackImage };
		MenuScene.Button(root, "ButtonClose", null, () => menu.ActivatePoseCanvasManager(false));
		MenuOutfits.Dialogs(dialogs, "offPose/dialogPose", "Buy this pose?", poses.AcceptPurchaseSelectedItem, () => poses.ActivateDialog1(false), () => poses.ActivateDialog2(false));
	}

	/// <summary>
	/// A button carrying an inventory cell with an icon; clicking it calls the cell's HandleClick.
	/// </summary>
	private static ShopStuntInventoryCell StuntCell(StuntShopManager poses, string name)
	{
		Button button = MenuScene.Button(poses.transform, name);
		ShopStuntInventoryCell cell = button.gameObject.AddComponent<ShopStuntInventoryCell>();
		cell.stuntShopManager = poses;
		cell.stuntIconImage = MenuScene.Child(cell.transform, "Icon").AddComponent<Image>();
		button.onClick.AddListener(cell.HandleClick);
		return cell;
	}

	// The reward effect (a burst of coins) and who hands it out (Res, PoolingObject).
	private static void BuildEffects()
	{
		GameObject coin = new GameObject("Coin", typeof(RectTransform));
		coin.AddComponent<Image>().sprite = MenuScene.Sprite(64, 64);
		// The coin prefab is what EffectParticle spawns, five at a time, 0.05 apart.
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
		// A PoolingObject and a Res holding the effect are created as scene objects, so they exist
		// alongside the menu.
		new GameObject("PoolingObject").AddComponent<PoolingObject>();
		new GameObject("Res").AddComponent<Res>().spawnEffect = particle;
	}

	/// <summary>
	/// Returns a hidden image, stored as a screen's selected holder.
	/// </summary>
	private static Transform Selected(Transform parent)
	{
		GameObject selected = MenuScene.Image(parent, "Selected").gameObject;
		selected.SetActive(false);
		return selected.transform;
	}
}
