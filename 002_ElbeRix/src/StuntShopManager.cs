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
	}

	private void Start()
	{
	}

	public void Activate(bool activate)
	{
	}

	public void Switch()
	{
	}

	private void SetupOnActivate()
	{
	}

	private void SortStunt()
	{
	}

	public void LoadData()
	{
	}

	private void SaveData()
	{
	}

	public void RewardOpenPose(int id)
	{
	}

	public void ShowButtonSelected(bool activate, Transform parent)
	{
	}

	public void HandleClick(int id)
	{
	}

	private void SetButtonSelected()
	{
	}

	private void SetPoseStickmanModel()
	{
	}

	private string StringToLower(string get)
	{
		return null;
	}

	private void PurchaseSelectedItem()
	{
	}

	public void BuyPose(int id)
	{
	}

	public void AcceptPurchaseSelectedItem()
	{
	}

	public void ActivateDialog1(bool activate)
	{
	}

	public void ActivateDialog2(bool activate)
	{
	}

	private Sprite GetSpriteIcon(string stuntName)
	{
		return null;
	}

	private void RefreshStuntButtons()
	{
	}

	private int GetCellViewOutfitWithId(int id)
	{
		return 0;
	}

	private Stunt GetStuntWithName(string stuntName)
	{
		return null;
	}

	private Stunt GetStuntWithId(int id)
	{
		return null;
	}

	private StuntInfo GetStuntInfo(string stuntName)
	{
		return null;
	}
    
    private void OnEnable()
    {
    }

    private void LoadDataScroll()
    {
    }

    private void LateUpdate()
    {
    }

    /// <summary>
    /// The scroller asks this for the list length. Every dataIndex it later passes is below this
    /// count.
    /// </summary>
    public int GetNumberOfCells(EnhancedUI.EnhancedScroller.EnhancedScroller scroller)
    {
        return 0;
    }

    /// <summary>
    /// Size of the cell at dataIndex along the scroll axis.
    /// </summary>
    public float GetCellViewSize(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex)
    {
        return 0f;
    }

    /// <summary>
    /// dataIndex selects the data item. cellIndex is the cell's position in the scroller and
    /// differs from dataIndex when the scroller loops.
    /// </summary>
    public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView GetCellView(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        return null;
    }
}
