/*
 * Feeds an EnhancedScroller with rows of level buttons for one level type. LoadData splits that
 * type's level count into rows, each as long as the number of MenuLevelButton children in the cell
 * prefab, and records the row holding the first level not yet won. Initialize loads that data,
 * registers this object as the scroller's delegate, reloads the scroller and sets scroll, so the
 * next LateUpdate jumps to the recorded row. OnEnable starts a one-frame countdown that makes
 * LateUpdate run Initialize again. Clicks from the buttons are passed on to the menu canvas.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using Il2CppDummyDll;

[Token(Token = "0x2000158")]
public class MenuLevelButtonsGroup : MonoBehaviour, IEnhancedScrollerDelegate
{
	[Token(Token = "0x400064F")]
	[FieldOffset(Offset = "0x18")]
	public MenuCanvas menuCanvas;

	[Token(Token = "0x4000650")]
	[FieldOffset(Offset = "0x20")]
	public int levelType;

	[Token(Token = "0x4000651")]
	[FieldOffset(Offset = "0x28")]
	public List<Sprite> iconLevel;

	[Token(Token = "0x4000652")]
	[FieldOffset(Offset = "0x30")]
	private List<DataLevel> _dataLevels;

	[Token(Token = "0x4000653")]
	[FieldOffset(Offset = "0x38")]
	private int _reloadScrollerFrameCountLeft;

	[Token(Token = "0x4000654")]
	[FieldOffset(Offset = "0x40")]
	public EnhancedScroller scroller;

	[Token(Token = "0x4000655")]
	[FieldOffset(Offset = "0x48")]
	public EnhancedScrollerCellView cellViewPrefab;

	[Token(Token = "0x4000656")]
	[FieldOffset(Offset = "0x50")]
	private int target;

	[Token(Token = "0x4000657")]
	[FieldOffset(Offset = "0x54")]
	private bool scroll;

	[Token(Token = "0x6000899")]
	[Address(RVA = "0x817F74", Offset = "0x817F74", VA = "0x817F74")]
	private void Start()
	{
		this.Initialize();
	}

	[Token(Token = "0x600089A")]
	[Address(RVA = "0x8180BC", Offset = "0x8180BC", VA = "0x8180BC")]
	private void JumpToTarget()
	{
		this.scroller.JumpToDataIndex(this.target);
		this.scroll = false;
	}

	[Token(Token = "0x600089B")]
	[Address(RVA = "0x817C9C", Offset = "0x817C9C", VA = "0x817C9C")]
	public void HandleButtonClick(int _levelID, int _levelType)
	{
		this.menuCanvas.HandleButtonClick(_levelID, _levelType);
	}

	[Token(Token = "0x600089C")]
	[Address(RVA = "0x816364", Offset = "0x816364", VA = "0x816364")]
	public void Initialize()
	{
		this.LoadData();
		this.scroller.Delegate = this;
		this.scroller.ReloadData(0f);
		// The jump is left to LateUpdate rather than done right after the reload.
		this.scroll = true;
	}

	[Token(Token = "0x600089D")]
	[Address(RVA = "0x8180FC", Offset = "0x8180FC", VA = "0x8180FC")]
	private void OnEnable()
	{
		// The scroller is reloaded a frame later, once the shown group has its layout.
		this._reloadScrollerFrameCountLeft = 1;
	}

	[Token(Token = "0x600089E")]
	[Address(RVA = "0x818004", Offset = "0x818004", VA = "0x818004")]
	private void LoadData()
	{
		// One row per cell view, as many levels as a cell view has buttons; the target row holds
		// the first level not yet won.
		GamePlayConfig gamePlayConfig = GameConfig.instance.gamePlayConfig;
		int levelsCount = (this.levelType == (int)GameType.killer_Destroy) ? gamePlayConfig.destroyMode.Count : gamePlayConfig.runningMode.Count;
		int levelsPerRow = this.cellViewPrefab.GetComponentsInChildren<MenuLevelButton>(true).Length;
		// PlayerPrefs.GetInt returns 0 for a missing key, so with nothing won this is 1; a stored
		// 7 gives 8.
		int firstNotWon = PlayerPrefs.GetInt(DataString.LEVEL_WON_ + this.levelType) + 1;
		this._dataLevels = new List<DataLevel>();
		// Example: with 10 levels and 4 buttons per row, the rows are 1-4, 5-8 and 9-10; the last
		// row is cut short by Mathf.Min.
		for (int i = 1; i <= levelsCount; i += levelsPerRow)
		{
			DataLevel dataLevel = new DataLevel
			{
				startLevel = i,
				endLevel = Mathf.Min(i + levelsPerRow - 1, levelsCount)
			};
			if (dataLevel.startLevel <= firstNotWon && firstNotWon <= dataLevel.endLevel)
			{
				// Count is read before Add, so it is the index this row is about to get; with the
				// first unwon level at 6 in the example above, target is 1.
				this.target = this._dataLevels.Count;
			}
			this._dataLevels.Add(dataLevel);
		}
	}

	[Token(Token = "0x600089F")]
	[Address(RVA = "0x818144", Offset = "0x818144", VA = "0x818144")]
	private void LateUpdate()
	{
		if (this._reloadScrollerFrameCountLeft > 0)
		{
			// OnEnable sets the countdown to 1, so the first LateUpdate afterwards brings it to 0
			// and reinitializes.
			this._reloadScrollerFrameCountLeft--;
			if (this._reloadScrollerFrameCountLeft == 0)
			{
				this.Initialize();
			}
		}
		// This check comes after the reload, so a reload done here is followed by its jump in the
		// same LateUpdate.
		if (this.scroll)
		{
			this.JumpToTarget();
		}
	}

	[Token(Token = "0x60008A0")]
	[Address(RVA = "0x818194", Offset = "0x818194", VA = "0x818194", Slot = "4")]
	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return this._dataLevels.Count;
	}

	[Token(Token = "0x60008A1")]
	[Address(RVA = "0x8181E0", Offset = "0x8181E0", VA = "0x8181E0", Slot = "5")]
	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		// Every row has the same height, read from the prefab rather than from the cell view
		// itself.
		return this.cellViewPrefab.GetComponent<RectTransform>().rect.height;
	}

	[Token(Token = "0x60008A2")]
	[Address(RVA = "0x818248", Offset = "0x818248", VA = "0x818248", Slot = "6")]
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		// The scroller reuses cell views, so each button's manager and level type are set again
		// every time a cell is requested.
		CellViewGroupLevel cellView = scroller.GetCellView(this.cellViewPrefab) as CellViewGroupLevel;
		foreach (MenuLevelButton button in cellView.GetComponentsInChildren<MenuLevelButton>(true))
		{
			// Buttons report clicks back through HandleButtonClick, which passes them on to
			// menuCanvas.
			button.manager = this;
			button.levelType = this.levelType;
		}
		cellView.SetData(this._dataLevels[dataIndex]);
		return cellView;
	}
}
