/*
 * xUnit creates a new class instance for every test, so the constructor's reset of the frame
 * clock, PlayerPrefs and the IronSource agent runs before each test. No purchase, equipped item or
 * rewarded-video setting carries over from another test. Open boots the game, loads the menu and
 * clicks one main button; it does not clear PlayerPrefs, so a test can seed outfit state before
 * opening. Item finds the shop button for an outfit id, Buy presses its price and confirms in the
 * shop dialog, and Head finds the head limb of an animation controller. Outfit state is seeded and
 * checked through PlayerPrefs keys built from a prefix plus an item id or slot.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The outfit shop (buying, equipping, the player's properties), wearing outfits and the gift box's outfit;
// the not-enough-coins dialog stays, a level's player gets the outfit's protection.
[Collection("Unity")]
public class OutfitTests
{
	public OutfitTests()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		IronSource.Agent.Reset();
	}

	/// <summary>
	/// The menu, started afresh, with one of its main buttons clicked.
	/// </summary>
	internal static MenuCanvas Open(string button)
	{
		// Only the frame clock is reset here, so values a test wrote earlier, or values reloaded
		// later, are what the menu starts with.
		Frames.Reset();
		Program.Boot();
		SceneManager.LoadScene(MenuScene.Name);
		// One step, so the menu instance exists before the button is clicked.
		Frames.Step();
		DataTests.Click(MenuCanvas.instance.mainGroup.transform, button);
		Frames.Run(0.5f);
		return MenuCanvas.instance;
	}

	static OutfitItemButton Item(MenuCanvas menu, int id)
	{
		// Single throws unless exactly one item button carries the id.
		return menu.outfitCanvasManager.contentHolders.GetComponentsInChildren<OutfitItemButton>().Single(b => b.itemId == id);
	}

	static void Buy(MenuCanvas menu, int id)
	{
		Item(menu, id).price.GetComponent<Button>().onClick.Invoke();
		// Confirms with the dialog's yes button, then lets 0.5 s of frames pass so the purchase
		// can settle.
		DataTests.Click(menu.shopManager.transform, "Dialog/offOutfit/dialogOutfit1/ButtonYes");
		Frames.Run(0.5f);
	}

	static Transform Head(StickmanAnimationController model)
	{
		return StickmanSkeletonUtils.GetSkeletonAnimationLimb(model, "head").transform;
	}

	[Fact]
	public void BuyingTakesThePriceAndUnlocksWhileTooLittleMoneyLeavesItLocked()
	{
		MenuCanvas menu = Open("ButtonOutfit");
		GameData.instance.money = 150;
		Buy(menu, 0);
		// Buying item 0 with 150 coins leaves 50, so its price is 100; item 1 is then expected to
		// cost more than the 50 left.
		Assert.Equal(50, GameData.instance.money);
		Assert.False(Item(menu, 0).locked.activeSelf);
		Assert.Equal((int)OutfitItemPurchaseState.unlocked, PlayerPrefs.GetInt(DataString.OUTFIT_ITEM_ + 0));

		Buy(menu, 1);
		Assert.Equal(50, GameData.instance.money);
		Assert.True(Item(menu, 1).locked.activeSelf);
		Assert.Equal((int)OutfitItemPurchaseState.locked, PlayerPrefs.GetInt(DataString.OUTFIT_ITEM_ + 1));
		// The not-enough-coins dialog, opened as the confirm one closes, stays until its own close.
		Transform noMoney = menu.shopManager.transform.Find("Dialog/offOutfit/dialogOutfit2");
		Frames.Run(1f);
		Assert.True(noMoney.gameObject.activeInHierarchy);
		DataTests.Click(noMoney, "ButtonOk");
		Frames.Run(0.5f);
		Assert.False(noMoney.gameObject.activeInHierarchy);
	}

	[Fact]
	public void EquippedHelmetIsWornOnTheHeadGivesThePlayerItsProtectionAndStaysAfterARestart()
	{
		// Item 1 is marked unlocked before the menu opens, so clicking it equips the item without
		// buying it.
		PlayerPrefs.SetInt(DataString.OUTFIT_ITEM_ + 1, (int)OutfitItemPurchaseState.unlocked);
		MenuCanvas menu = Open("ButtonOutfit");
		// The player is built before anything is equipped, so the protection values checked below
		// must reach a player that already exists.
		StickmanPlayer player = PlayerBuilder.BuildPlayer(new GameObject("Level").transform);
		RectTransform bulletBar = menu.outfitCanvasManager.totalPropertyDisplayers[0].propertyValueRect;
		Assert.Equal(0f, bulletBar.sizeDelta.x);

		Item(menu, 1).GetComponent<Button>().onClick.Invoke();
		Frames.Step();
		Assert.True(Item(menu, 1).equipIcon.activeSelf);
		Assert.Equal(15f, player.bulletDamageOutfitProtectionPercent);
		Assert.Equal(20f, player.collisionDamageOutfitProtectionPercent);
		// The bar shows the helmet's 15 of the 50 the best items could give.
		Assert.Equal(90f, bulletBar.sizeDelta.x, 3);
		// The menu's player model wears it on its head, whose own graphic hides.
		Transform head = Head(menu.outfitCanvasManager.animationController2);
		Assert.Equal(head, head.GetComponentInChildren<HelmetItem>().transform.parent);
		Assert.False(head.GetComponent<SpriteRenderer>().enabled);
		// A player's equipment puts the saved outfit on its ragdoll's head.
		player.equipmentHolder.equipmentItemsPrefabs = MenuOutfits.ItemPrefabs();
		// The prefab list is filled from the menu's outfits first, so that LevelReset can dress
		// the ragdoll from the saved choice.
		player.equipmentHolder.LevelReset();
		Assert.Equal("head", player.GetComponentInChildren<HelmetItem>().transform.parent.name);

		// Reloading PlayerPrefs and reopening the menu shows that the equipped item was saved, not
		// only held in memory.
		PlayerPrefs.Reload();
		menu = Open("ButtonOutfit");
		Assert.True(Item(menu, 1).equipIcon.activeSelf);
		Assert.NotNull(Head(menu.outfitCanvasManager.animationController2).GetComponentInChildren<HelmetItem>());
	}

	[Fact]
	public void LevelPlayerGetsTheProtectionOfTheOutfitEquippedInTheMenu()
	{
		PlayerPrefs.SetInt(DataString.OUTFIT_ITEM_ + 0, (int)OutfitItemPurchaseState.unlocked);
		PlayerPrefs.SetInt(DataString.OUTFIT_ITEM_ + 3, (int)OutfitItemPurchaseState.unlocked);
		MenuCanvas menu = Open("ButtonOutfit");
		Item(menu, 0).GetComponent<Button>().onClick.Invoke();
		Item(menu, 3).GetComponent<Button>().onClick.Invoke();
		// After items 0 and 3 are equipped, the menu's own player is expected to have 25 bullet
		// protection, 15 collision protection and 0 agility.
		StickmanPlayer player = GameControllerBase.instance.stickmanPlayer;
		float[] protection = { player.bulletDamageOutfitProtectionPercent, player.collisionDamageOutfitProtectionPercent, player.agilityPercent };
		Assert.Equal(new[] { 25f, 15f, 0f }, protection);

		// Loading a level builds a new player, which must carry the same three values.
		SceneManager.LoadScene("Parkour_1");
		Frames.Step();
		player = GameControllerBase.instance.stickmanPlayer;
		Assert.Equal(protection, new[] { player.bulletDamageOutfitProtectionPercent, player.collisionDamageOutfitProtectionPercent, player.agilityPercent });
	}

	[Fact]
	public void ChestIsWornWithItsSpineSubItemsAndComesOffWhenAnotherIsEquipped()
	{
		PlayerPrefs.SetInt(DataString.OUTFIT_ITEM_ + 3, (int)OutfitItemPurchaseState.unlocked);
		PlayerPrefs.SetInt(DataString.OUTFIT_ITEM_ + 4, (int)OutfitItemPurchaseState.unlocked);
		MenuCanvas menu = Open("ButtonOutfit");
		StickmanAnimationController model = menu.outfitCanvasManager.animationController2;
		Item(menu, 3).GetComponent<Button>().onClick.Invoke();
		Frames.Step();
		ChestItem vest = model.GetComponentInChildren<ChestItem>();
		// The vest hangs under the model's body bone, and its spine sub-item hangs under hips.
		Assert.Equal("body", vest.transform.parent.name);
		Assert.Equal("hips", vest.spine2Item.transform.parent.name);

		Item(menu, 4).GetComponent<Button>().onClick.Invoke();
		Frames.Step();
		// Only the armour and its two sub-items are left.
		Assert.Equal(3, model.GetComponentsInChildren<OutfitItem>().Length);
		Assert.Equal("Armor", model.GetComponentInChildren<ChestItem>().name.Replace("(Clone)", ""));
		Assert.False(Item(menu, 3).equipIcon.activeSelf);
		// Equipping item 4 saves it under EQUIP_ITEM_ slot 1, the slot the two chest items share;
		// slot 0 holds the head item.
		Assert.Equal(4, PlayerPrefs.GetInt(DataString.EQUIP_ITEM_ + 1));
	}

	[Fact]
	public void GiftBoxVideoUnlocksAndEquipsItsOutfitOnlyWhenWatched()
	{
		MenuCanvas menu = Open("ButtonGiftBox");
		DataTests.Click(menu.giftBoxPopup.transform, "Group1/ButtonWatchVideo");
		Frames.Run(0.5f);
		// With no rewarded video available, the click changes nothing and item 2 stays locked.
		Assert.Equal((int)OutfitItemPurchaseState.locked, PlayerPrefs.GetInt(DataString.OUTFIT_ITEM_ + 2));

		// Once a video is available and the next one is reported as watched, the same click
		// unlocks and equips item 2 and saves it in the head slot.
		IronSource.Agent.SetRewardedVideoAvailable(true);
		IronSource.Agent.SetNextRewardedOutcome(true);
		DataTests.Click(menu.giftBoxPopup.transform, "Group1/ButtonWatchVideo");
		Frames.Run(0.5f);
		Assert.Equal((int)OutfitItemPurchaseState.equiped, PlayerPrefs.GetInt(DataString.OUTFIT_ITEM_ + 2));
		Assert.Equal(2, PlayerPrefs.GetInt(DataString.EQUIP_ITEM_ + 0));
		Assert.NotNull(Head(menu.outfitCanvasManager.animationController2).GetComponentInChildren<HelmetItem>());
	}
}
