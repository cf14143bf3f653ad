// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller): every cell counts as visible; ReloadData asks the delegate for all cells and lays them out under the Container.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
    public delegate void CellViewInstantiated(EnhancedScroller scroller, EnhancedScrollerCellView cellView);

    public partial class EnhancedScrollerCellView : MonoBehaviour
    {
        public string cellIdentifier;
    }

    [RequireComponent(typeof(ScrollRect))]
    public partial class EnhancedScroller : MonoBehaviour
    {
        public CellViewInstantiated cellViewInstantiated;
        public List<EnhancedScrollerCellView> ActiveCellViews { get; } = new List<EnhancedScrollerCellView>();
        public int JumpedToDataIndex { get; private set; } = -1;
        public IEnhancedScrollerDelegate Delegate { get; set; }

        ScrollRect _scrollRect;
        RectTransform _recycledContainer;
        readonly List<EnhancedScrollerCellView> _recycledCellViews = new List<EnhancedScrollerCellView>();
        readonly List<float> _cellOffsets = new List<float>();
        float _contentSize;

        RectTransform Container => _scrollRect.content;
        float ScrollSize => Mathf.Max(0f, _contentSize - (transform is RectTransform rt ? rt.rect.height : 0f));

        protected virtual void Awake() => EnsureSetup();

        void EnsureSetup()
        {
            if (_scrollRect != null) return;
            _scrollRect = GetComponent<ScrollRect>();
            // Always vertical here; the real scroller can also scroll horizontally.
            _scrollRect.vertical = true;
            _scrollRect.horizontal = false;
            var recycled = new GameObject("Recycled Cells", typeof(RectTransform));
            _recycledContainer = (RectTransform)recycled.transform;
            _recycledContainer.SetParent(transform, false);
            recycled.SetActive(false);
        }

        void SetScrollPosition(float value)
        {
            float position = Mathf.Clamp(value, 0f, ScrollSize);
            Container.anchoredPosition = new Vector2(Container.anchoredPosition.x, position);
            _scrollRect.verticalNormalizedPosition = 1f - (ScrollSize > 0f ? position / ScrollSize : 0f);
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            EnsureSetup();
            var cellView = _recycledCellViews.Find(v => v != null && v.cellIdentifier == cellPrefab.cellIdentifier);
            if (cellView != null)
            {
                _recycledCellViews.Remove(cellView);
                cellView.transform.SetParent(Container, false);
                return cellView;
            }
            cellView = Object.Instantiate(cellPrefab.gameObject).GetComponent<EnhancedScrollerCellView>();
            cellView.transform.SetParent(Container, false);
            cellView.transform.localPosition = Vector3.zero;
            cellView.transform.localRotation = Quaternion.identity;
            cellViewInstantiated?.Invoke(this, cellView);
            return cellView;
        }

        public void ReloadData(float scrollPositionFactor = 0f)
        {
            EnsureSetup();
            foreach (var cellView in ActiveCellViews)
                if (cellView != null) { _recycledCellViews.Add(cellView); cellView.transform.SetParent(_recycledContainer, false); }
            ActiveCellViews.Clear();
            _cellOffsets.Clear();
            int count = Delegate != null ? Delegate.GetNumberOfCells(this) : 0;
            var sizes = new float[count];
            _contentSize = 0f;
            for (int i = 0; i < count; i++)
            {
                sizes[i] = Delegate.GetCellViewSize(this, i);
                _cellOffsets.Add(_contentSize);
                _contentSize += sizes[i];
            }
            Container.sizeDelta = new Vector2(Container.sizeDelta.x, _contentSize);
            for (int i = 0; i < count; i++)
            {
                // Every cell is requested and kept active, with data index and cell index equal.
                // The real scroller creates only the visible cells, recycles them as it scrolls,
                // and applies spacing and padding, which this stub ignores.
                var cellView = Delegate.GetCellView(this, i, i);
                if (cellView == null) continue;
                cellView.transform.SetParent(Container, false);
                if (cellView.transform is RectTransform rt)
                {
                    rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -_cellOffsets[i]);
                    rt.sizeDelta = new Vector2(rt.sizeDelta.x, sizes[i]);
                }
                ActiveCellViews.Add(cellView);
            }
            SetScrollPosition(scrollPositionFactor * ScrollSize);
        }

        public void JumpToDataIndex(int dataIndex)
        {
            EnsureSetup();
            JumpedToDataIndex = dataIndex;
            // Takes no offset or tween arguments and always jumps at once, putting the cell's top
            // at the view's top; the real method accepts both.
            SetScrollPosition(_cellOffsets.Count == 0 ? 0f : _cellOffsets[Mathf.Clamp(dataIndex, 0, _cellOffsets.Count - 1)]);
        }
    }
}
