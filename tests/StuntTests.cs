/*
 * Tests the menu's pose shop and a level HUD's stunt buttons; the constructor clears frames and
 * prefs before every test. Pose finds a shop button by its stunt's idPose, and Single fails if
 * there are none or several. Buy clicks that button, confirms in the shop dialog and runs half a
 * second. As the tests pair them, id 1 is POSE_2, id 3 is POSE_4 and id 4 is POSE_5. InGameButton
 * builds a bare stunt button with an Image for its icon, for use when only the menu is loaded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The pose (stunt) shop, its two stunt cells and the in-game stunt buttons.
[Collection("Unity")]
public class StuntTests
{
	public StuntTests()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
	}

	static ShopStuntButton Pose(StuntShopManager poses, int id)
	{
		return poses.content.GetComponentsInChildren<ShopStuntButton>().Single(b => b.stunt.idPose == id);
	}

	static void Click(Component button)
	{
		// Invokes the onClick listeners directly, without pointer events.
		button.GetComponent<Button>().onClick.Invoke();
	}

	static void Buy(MenuCanvas menu, int id)
	{
		Click(Pose(menu.stuntShopManager, id));
		DataTests.Click(menu.shopManager.transform, "Dialog/offPose/dialogPose1/ButtonYes");
		Frames.Run(0.5f);
	}

	static InGameStuntButton InGameButton(string name)
	{
		// The RectTransform is given at creation so the Image added next has a UI transform.
		GameObject go = new GameObject(name, typeof(RectTransform));
		InGameStuntButton button = go.AddComponent<InGameStuntButton>();
		button.stuntIconImage = go.AddComponent<Image>();
		return button;
	}

	[Fact]
	public void StuntsInfoListsTheDataStringStuntsWithTheirSavedState()
	{
		PlayerPrefs.SetInt(DataString.POSE_7, (int)StuntPurchaseState.purchased);
		StuntInfo info = MenuShops.EnsureGameData().GetStunt(DataString.POSE_7);
		// Eighteen stunts are expected, each with its saved state: POSE_7 purchased from prefs,
		// POSE_8 none by default.
		Assert.Equal(18, GameData.instance.GetStuntsInfo().Count);
		Assert.Equal(DataString.POSE_NAME_7, info.userStuntName);
		Assert.Equal(StuntPurchaseState.purchased, info.purchaseState);
		Assert.Equal(StuntPurchaseState.none, GameData.instance.GetStunt(DataString.POSE_8).purchaseState);
	}

	[Fact]
	public void BuyingTakesThePriceAndStaysPurchasedWhileTooLittleMoneyChangesNothing()
	{
		MenuCanvas menu = OutfitTests.Open("ButtonPose");
		GameData.instance.money = 350;
		// 350 leaves 50 after buying id 3, so its price is 300.
		Buy(menu, 3);
		Assert.Equal(50, GameData.instance.money);
		Assert.Equal(StuntPurchaseState.purchased, GameData.instance.GetStunt(DataString.POSE_4).purchaseState);
		Assert.Equal(StuntButtonState.unlocked, Pose(menu.stuntShopManager, 3).stunt.stuntButtonState);
		Assert.Equal(DataString.POSE_NAME_4, menu.stuntShopManager.stuntNameText.text);

		// With only 50 left, id 4 cannot be bought and money stays put.
		Buy(menu, 4);
		Assert.Equal(50, GameData.instance.money);
		Assert.Equal(StuntPurchaseState.none, GameData.instance.GetStunt(DataString.POSE_5).purchaseState);

		// After prefs reload and the shop reopens, the money and POSE_4 must persist while id 4
		// stays locked.
		PlayerPrefs.Reload();
		menu = OutfitTests.Open("ButtonPose");
		Assert.Equal(50, GameData.instance.money);
		Assert.Equal(StuntPurchaseState.purchased, GameData.instance.GetStunt(DataString.POSE_4).purchaseState);
		Assert.Equal(StuntButtonState.locked, Pose(menu.stuntShopManager, 4).stunt.stuntButtonState);
	}

	[Fact]
	public void StuntPlacedOnTheRightCellIsTheRightInGameButtonsStuntAndOnlyOwnedOnesArePlaced()
	{
		// POSE_2 is owned in prefs before the shop opens, so id 1 can be placed.
		PlayerPrefs.SetInt(DataString.POSE_2, (int)StuntPurchaseState.purchased);
		MenuCanvas menu = OutfitTests.Open("ButtonPose");
		StuntShopManager poses = menu.stuntShopManager;
		// The level HUD's two stunt buttons, linked to the pose shop as the inspector would.
		poses.inGameCanvasController = new GameObject("HUD").AddComponent<InGameCanvasController>();
		poses.inGameCanvasController.inGameStuntButtons = new[] { InGameButton("Left"), InGameButton("Right") };

		// Selecting a pose and then clicking a cell places it. The right cell drives HUD button 1,
		// which turns active with the pose's sprite, while button 0 stays hidden.
		Click(Pose(poses, 1));
		Click(poses.stuntCellRight);
		InGameStuntButton right = poses.inGameCanvasController.inGameStuntButtons[1];
		Assert.Equal(DataString.POSE_2, right.currentStunt);
		Assert.True(right.gameObject.activeSelf);
		Assert.Equal(DataString.POSE_2, right.stuntIconImage.sprite.name);
		Assert.False(poses.inGameCanvasController.inGameStuntButtons[0].gameObject.activeSelf);
		Assert.Equal(StuntButtonState.equiped, Pose(poses, 1).stunt.stuntButtonState);

		// A stunt not bought is not placed; what was placed is there after a restart.
		Click(Pose(poses, 5));
		Click(poses.stuntCellLeft);
		// An unowned pose leaves the left cell empty.
		Assert.Equal("", poses.stuntCellLeft.currentStunt);
		PlayerPrefs.Reload();
		poses = OutfitTests.Open("ButtonPose").stuntShopManager;
		Assert.Equal(DataString.POSE_2, poses.stuntCellRight.currentStunt);
		Assert.Equal(StuntButtonState.equiped, Pose(poses, 1).stunt.stuntButtonState);
		// A level's HUD shows the placed stunt on its right button.
		SceneManager.LoadScene("Parkour_1");
		Frames.Step();
		Assert.Equal(DataString.POSE_2, Object.FindObjectOfType<InGameCanvasController>().inGameStuntButtons[1].currentStunt);
	}
}
