using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stunt pose shop page. As the EnhancedScroller delegate, it supplies the cell count, each cell's
/// size and each cell view for the scrolling list.
/// </summary>
public class StuntShopManager : MonoBehaviour, EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate
{
    public ShopManager shopManager;

    public Transform preview;

    public Stunt selectedStunt;

    public InGameCanvasController inGameCanvasController;

    public RectTransform content;

    public ShopStuntInventoryCell stuntCellLeft;

    public ShopStuntInventoryCell stuntCellRight;

    public List<StuntInfo> stuntsInfo;

    public StuntIcon[] stuntIcons;

    /// <summary>
    /// Private but serialized, so it is assigned in the Inspector rather than by other scripts.
    /// </summary>
    [SerializeField]
    private Transform selectedHolder;

    [Header("Spine Preview")]
    public SkeletonGraphic spinePreview;

    public Text stuntNameText;

    /// <summary>
    /// HideInInspector still serializes this field, so a value saved in a scene or prefab overrides
    /// the 0 default.
    /// </summary>
    [HideInInspector]
    public int target = 0;

    public List<DataStunt> _dataStunts;

    public ListDataStunt listDataStunt;

    private int _reloadScrollerFrameCountLeft = 0;

    public EnhancedUI.EnhancedScroller.EnhancedScroller scroller;

    public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellViewPrefab;

    private bool scroll = false;

    private bool sortStunt = false;

    private void Awake()
	{
		this.LoadData();
	}

	private void Start()
	{
		this.RefreshStuntButtons();
	}

	/// <summary>
	/// Shows the pose tab of the shop with the saved stunts, or closes it.
	/// </summary>
	public void Activate(bool activate)
	{
		this.shopManager.Activate(activate, ShopManager.State.pose);
		if (activate)
		{
			this.shopManager.SwitchToPose();
			this.SetupOnActivate();
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}

	public void Switch()
	{
		this.shopManager.SwitchToPose();
	}

	private void SetupOnActivate()
	{
		this.LoadData();
		this.RefreshStuntButtons();
	}

	private void SortStunt()
	{
	}

	/// <summary>
	/// Reads the stunts info (GameData) and the stunts saved on the two cells, and gives every
	/// stunt of the list its shown name and button state.
	/// </summary>
	public void LoadData()
	{
		this.stuntsInfo = GameData.instance.GetStuntsInfo();
		this.stuntCellLeft.SetStunt(PlayerPrefs.GetString(DataString.POSE_LEFT, ""), this.GetSpriteIcon(PlayerPrefs.GetString(DataString.POSE_LEFT, "")));
		this.stuntCellRight.SetStunt(PlayerPrefs.GetString(DataString.POSE_RIGHT, ""), this.GetSpriteIcon(PlayerPrefs.GetString(DataString.POSE_RIGHT, "")));
		foreach (DataStunt dataStunt in this.listDataStunt.dataStunts)
		{
			foreach (Stunt stunt in dataStunt.stunts)
			{
				stunt.stuntShopManager = this;
				stunt.nameShow = this.GetStuntInfo(stunt.nameKey).userStuntName;
			}
		}
	}

	/// <summary>
	/// Saves each stunt's purchase state under its key and the stunts placed on the two cells.
	/// </summary>
	private void SaveData()
	{
		foreach (StuntInfo info in this.stuntsInfo)
		{
			PlayerPrefs.SetInt(info.keyName, (int)info.purchaseState);
		}
		PlayerPrefs.SetString(DataString.POSE_LEFT, this.stuntCellLeft.currentStunt);
		PlayerPrefs.SetString(DataString.POSE_RIGHT, this.stuntCellRight.currentStunt);
	}

	/// <summary>
	/// Gives the stunt with that id for free (a reward).
	/// </summary>
	public void RewardOpenPose(int id)
	{
		Stunt stunt = this.GetStuntWithId(id);
		this.GetStuntInfo(stunt.nameKey).purchaseState = StuntPurchaseState.purchased;
		HandleFireBase.PushEvent(HandleFireBase.KEY_POSE_UNLOCKED + stunt.nameKey);
		this.SaveData();
		this.RefreshStuntButtons();
	}

	public void ShowButtonSelected(bool activate, Transform parent)
	{
		this.selectedHolder.gameObject.SetActive(activate);
		this.selectedHolder.SetParent(parent, false);
		this.selectedHolder.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Selects the stunt: its name, its pose on the preview and the selection mark on its button.
	/// </summary>
	public void HandleClick(int id)
	{
		this.selectedStunt = this.GetStuntWithId(id);
		this.stuntNameText.text = this.selectedStunt.nameShow;
		this.SetPoseStickmanModel();
		this.SetButtonSelected();
	}

	private void SetButtonSelected()
	{
		foreach (ShopStuntButton button in this.content.GetComponentsInChildren<ShopStuntButton>())
		{
			if (button.stunt == this.selectedStunt)
			{
				this.ShowButtonSelected(true, button.transform);
			}
		}
	}

	private void SetPoseStickmanModel()
	{
		this.spinePreview.AnimationState.SetAnimation(0, this.StringToLower(this.selectedStunt.nameKey), true);
	}

	private string StringToLower(string text)
	{
		return text.ToLower();
	}

	/// <summary>
	/// Buys the selected stunt when the money is enough (the price leaves GameData and the stunt is
	/// saved as purchased), else opens the not-enough-money dialog.
	/// </summary>
	private void PurchaseSelectedItem()
	{
		int price = int.Parse(this.selectedStunt.price);
		if (!GameData.instance.CanUseMoney(price))
		{
			this.ActivateDialog2(true);
			return;
		}
		GameData.instance.RemoveMoney(price);
		this.shopManager.Money(true, true, 0);
		this.RewardOpenPose(this.selectedStunt.idPose);
	}

	/// <summary>
	/// Selects the stunt and asks to confirm its purchase.
	/// </summary>
	public void BuyPose(int id)
	{
		this.HandleClick(id);
		this.ActivateDialog1(true);
	}

	public void AcceptPurchaseSelectedItem()
	{
		this.ActivateDialog1(false);
		this.PurchaseSelectedItem();
	}

	public void ActivateDialog1(bool activate)
	{
		this.shopManager.ActivateDialog(activate, ShopManager.DialogState.pose1);
	}

	public void ActivateDialog2(bool activate)
	{
		this.shopManager.ActivateDialog(activate, ShopManager.DialogState.pose2);
	}

	/// <summary>
	/// Places the selected stunt, when it is purchased, on the cell, and saves it.
	/// </summary>
	public void EquipSelectedStunt(ShopStuntInventoryCell cell)
	{
		if (this.selectedStunt == null || this.GetStuntInfo(this.selectedStunt.nameKey).purchaseState != StuntPurchaseState.purchased)
		{
			return;
		}
		cell.SetStunt(this.selectedStunt.nameKey, this.GetSpriteIcon(this.selectedStunt.nameKey));
		this.SaveData();
		this.RefreshStuntButtons();
	}

	public Sprite GetSpriteIcon(string stuntName)
	{
		foreach (StuntIcon stuntIcon in this.stuntIcons)
		{
			if (stuntIcon.stuntName == stuntName)
			{
				return stuntIcon.stuntSprite;
			}
		}
		return null;
	}

	/// <summary>
	/// Gives every stunt its button state (equiped on a cell, unlocked when purchased, else
	/// locked), shows it on the list's buttons, and puts the cells' stunts on the in-game stunt
	/// buttons (left, right) when there are some.
	/// </summary>
	private void RefreshStuntButtons()
	{
		foreach (DataStunt dataStunt in this.listDataStunt.dataStunts)
		{
			foreach (Stunt stunt in dataStunt.stunts)
			{
				if (stunt.nameKey == this.stuntCellLeft.currentStunt || stunt.nameKey == this.stuntCellRight.currentStunt)
				{
					stunt.stuntButtonState = StuntButtonState.equiped;
				}
				else
				{
					stunt.stuntButtonState = (this.GetStuntInfo(stunt.nameKey).purchaseState == StuntPurchaseState.purchased) ? StuntButtonState.unlocked : StuntButtonState.locked;
				}
			}
		}
		foreach (ShopStuntButton button in this.content.GetComponentsInChildren<ShopStuntButton>())
		{
			button.SetData(button.dataStunt);
		}
		if (this.inGameCanvasController != null)
		{
			ShopStuntInventoryCell[] cells = new ShopStuntInventoryCell[] { this.stuntCellLeft, this.stuntCellRight };
			for (int i = 0; i < cells.Length; i++)
			{
				this.inGameCanvasController.inGameStuntButtons[i].SetStunt(cells[i].currentStunt);
				this.inGameCanvasController.inGameStuntButtons[i].SetStuntIcon(this.GetSpriteIcon(cells[i].currentStunt));
			}
		}
	}

	/// <summary>
	/// The row of the list that holds the stunt with that id.
	/// </summary>
	private int GetCellViewStuntWithId(int id)
	{
		return this._dataStunts.FindIndex((DataStunt dataStunt) => dataStunt.stunts.Exists((Stunt stunt) => stunt.idPose == id));
	}

	private Stunt GetStuntWithName(string stuntName)
	{
		foreach (DataStunt dataStunt in this.listDataStunt.dataStunts)
		{
			Stunt stunt = dataStunt.stunts.Find((Stunt s) => s.nameKey == stuntName);
			if (stunt != null)
			{
				return stunt;
			}
		}
		return null;
	}

	private Stunt GetStuntWithId(int id)
	{
		foreach (DataStunt dataStunt in this.listDataStunt.dataStunts)
		{
			Stunt stunt = dataStunt.stunts.Find((Stunt s) => s.idPose == id);
			if (stunt != null)
			{
				return stunt;
			}
		}
		return null;
	}

	private StuntInfo GetStuntInfo(string stuntName)
	{
		return this.stuntsInfo.Find((StuntInfo info) => info.keyName == stuntName);
	}
    
    /// <summary>
    /// The list is reloaded a frame after the screen is shown, once it has its layout.
    /// </summary>
    private void OnEnable()
    {
        this._reloadScrollerFrameCountLeft = 1;
    }

    private void LoadDataScroll()
    {
        this._dataStunts = this.listDataStunt.dataStunts;
        this.scroller.Delegate = this;
        this.scroller.ReloadData(0f);
        this.scroll = true;
    }

    private void LateUpdate()
    {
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
            // The list shows the row of the selected stunt (the first row when none is).
            this.target = (this.selectedStunt != null) ? this.GetCellViewStuntWithId(this.selectedStunt.idPose) : 0;
            this.scroller.JumpToDataIndex(this.target);
            this.scroll = false;
        }
    }

    /// <summary>
    /// The scroller asks this for the list length. Every dataIndex it later passes is below this
    /// count.
    /// </summary>
    public int GetNumberOfCells(EnhancedUI.EnhancedScroller.EnhancedScroller scroller)
    {
        return this._dataStunts.Count;
    }

    /// <summary>
    /// Size of the cell at dataIndex along the scroll axis.
    /// </summary>
    public float GetCellViewSize(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex)
    {
        return this.cellViewPrefab.GetComponent<RectTransform>().rect.height;
    }

    /// <summary>
    /// dataIndex selects the data item. cellIndex is the cell's position in the scroller and
    /// differs from dataIndex when the scroller loops.
    /// </summary>
    public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView GetCellView(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        CellViewStunt cellView = scroller.GetCellView(this.cellViewPrefab) as CellViewStunt;
        cellView.SetData(this._dataStunts[dataIndex]);
        return cellView;
    }
}
