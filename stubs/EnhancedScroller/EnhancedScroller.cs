// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller): every cell counts as visible; ReloadData asks the delegate for all cells and lays them out under the Container.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
    public delegate void CellViewInstantiated(EnhancedScroller scroller, EnhancedScrollerCellView cellView);
    public delegate void CellViewReused(EnhancedScroller scroller, EnhancedScrollerCellView cellView);

    public partial class EnhancedScrollerCellView : MonoBehaviour
    {
        public string cellIdentifier;
        [NonSerialized] public int cellIndex;
        [NonSerialized] public int dataIndex;
        [NonSerialized] public bool active;
    }

    [RequireComponent(typeof(ScrollRect))]
    public partial class EnhancedScroller : MonoBehaviour
    {
        public enum ScrollDirectionEnum { Vertical, Horizontal }
        public enum CellViewPositionEnum { Before, After }
        public enum LoopJumpDirectionEnum { Closest, Up, Down }

        public enum TweenType
        {
            immediate, linear, spring, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
            easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine,
            easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, easeInBounce,
            easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic
        }

        public ScrollDirectionEnum scrollDirection;
        public float spacing;
        public RectOffset padding = new RectOffset();
        [SerializeField] bool loop;

        public CellViewVisibilityChangedDelegate cellViewVisibilityChanged;
        public CellViewInstantiated cellViewInstantiated;
        public CellViewReused cellViewReused;
        public ScrollerScrolledDelegate scrollerScrolled;
        public ScrollerTweeningChangedDelegate scrollerTweeningChanged;

        public List<EnhancedScrollerCellView> ActiveCellViews { get; } = new List<EnhancedScrollerCellView>();
        public int JumpedToDataIndex { get; private set; } = -1;
        public bool IsTweening { get; private set; }

        ScrollRect _scrollRect;
        RectTransform _scrollRectTransform;
        RectTransform _container;
        RectTransform _recycledContainer;
        IEnhancedScrollerDelegate _delegate;
        float _scrollPosition;
        bool _settingPosition;
        readonly List<EnhancedScrollerCellView> _recycledCellViews = new List<EnhancedScrollerCellView>();
        readonly List<float> _cellSizes = new List<float>();
        readonly List<float> _cellOffsets = new List<float>();

        public IEnhancedScrollerDelegate Delegate { get => _delegate; set => _delegate = value; }
        public int NumberOfCells => _delegate != null ? _delegate.GetNumberOfCells(this) : 0;
        bool Vertical => scrollDirection == ScrollDirectionEnum.Vertical;

        public float ScrollRectSize
        {
            get
            {
                EnsureSetup();
                if (_scrollRectTransform == null) return 0f;
                var r = _scrollRectTransform.rect;
                return Vertical ? r.height : r.width;
            }
        }

        float ContentSize
        {
            get
            {
                float size = Vertical ? padding.top + padding.bottom : padding.left + padding.right;
                for (int i = 0; i < _cellSizes.Count; i++) size += _cellSizes[i] + (i > 0 ? spacing : 0f);
                return size;
            }
        }

        public float ScrollSize => Math.Max(0f, ContentSize - ScrollRectSize);
        public float NormalizedScrollPosition => ScrollSize > 0f ? _scrollPosition / ScrollSize : 0f;

        public float ScrollPosition
        {
            get => _scrollPosition;
            set
            {
                EnsureSetup();
                _scrollPosition = loop ? value : Mathf.Clamp(value, 0f, ScrollSize);
                _settingPosition = true;
                if (Vertical)
                {
                    _container.anchoredPosition = new Vector2(_container.anchoredPosition.x, _scrollPosition);
                    _scrollRect.verticalNormalizedPosition = 1f - NormalizedScrollPosition;
                }
                else
                {
                    _container.anchoredPosition = new Vector2(-_scrollPosition, _container.anchoredPosition.y);
                    _scrollRect.horizontalNormalizedPosition = NormalizedScrollPosition;
                }
                _settingPosition = false;
                scrollerScrolled?.Invoke(this, _scrollRect.normalizedPosition, _scrollPosition);
            }
        }

        protected virtual void Awake() => EnsureSetup();

        void EnsureSetup()
        {
            if (_scrollRect != null) return;
            _scrollRect = GetComponent<ScrollRect>();
            if (_scrollRect == null) _scrollRect = gameObject.AddComponent<ScrollRect>();
            _scrollRectTransform = transform as RectTransform;
            _scrollRect.vertical = Vertical;
            _scrollRect.horizontal = !Vertical;
            _container = _scrollRect.content;
            if (_container == null)
            {
                var go = new GameObject("Container", typeof(RectTransform));
                _container = (RectTransform)go.transform;
                _container.SetParent(transform, false);
                _container.anchorMin = Vertical ? new Vector2(0f, 1f) : new Vector2(0f, 0f);
                _container.anchorMax = Vertical ? new Vector2(1f, 1f) : new Vector2(0f, 1f);
                _container.pivot = new Vector2(0f, 1f);
                _container.sizeDelta = Vector2.zero;
                _scrollRect.content = _container;
            }
            var recycled = new GameObject("Recycled Cells", typeof(RectTransform));
            _recycledContainer = (RectTransform)recycled.transform;
            _recycledContainer.SetParent(transform, false);
            recycled.SetActive(false);
            _scrollRect.onValueChanged.AddListener(ScrollRect_OnValueChanged);
        }

        void ScrollRect_OnValueChanged(Vector2 val)
        {
            if (_settingPosition) return;
            _scrollPosition = Vertical ? (1f - val.y) * ScrollSize : val.x * ScrollSize;
            scrollerScrolled?.Invoke(this, val, _scrollPosition);
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            EnsureSetup();
            EnhancedScrollerCellView cellView = null;
            for (int i = 0; i < _recycledCellViews.Count; i++)
            {
                if (_recycledCellViews[i] == null || _recycledCellViews[i].cellIdentifier != cellPrefab.cellIdentifier) continue;
                cellView = _recycledCellViews[i];
                _recycledCellViews.RemoveAt(i);
                break;
            }
            if (cellView != null)
            {
                cellView.transform.SetParent(_container, false);
                cellViewReused?.Invoke(this, cellView);
                return cellView;
            }
            cellView = UnityEngine.Object.Instantiate(cellPrefab.gameObject).GetComponent<EnhancedScrollerCellView>();
            cellView.transform.SetParent(_container, false);
            cellView.transform.localPosition = Vector3.zero;
            cellView.transform.localRotation = Quaternion.identity;
            cellViewInstantiated?.Invoke(this, cellView);
            return cellView;
        }

        public void ReloadData(float scrollPositionFactor = 0f)
        {
            EnsureSetup();
            ClearActive();
            _cellSizes.Clear();
            _cellOffsets.Clear();
            int count = NumberOfCells;
            float offset = Vertical ? padding.top : padding.left;
            for (int i = 0; i < count; i++)
            {
                float size = _delegate.GetCellViewSize(this, i);
                _cellOffsets.Add(offset);
                _cellSizes.Add(size);
                offset += size + spacing;
            }
            var sd = _container.sizeDelta;
            _container.sizeDelta = Vertical ? new Vector2(sd.x, ContentSize) : new Vector2(ContentSize, sd.y);
            for (int i = 0; i < count; i++)
            {
                var cellView = _delegate.GetCellView(this, i, i);
                if (cellView == null) continue;
                cellView.transform.SetParent(_container, false);
                cellView.cellIndex = i;
                cellView.dataIndex = i;
                cellView.active = true;
                if (cellView.transform is RectTransform rt)
                {
                    var size = rt.sizeDelta;
                    rt.anchoredPosition = Vertical ? new Vector2(rt.anchoredPosition.x, -_cellOffsets[i]) : new Vector2(_cellOffsets[i], rt.anchoredPosition.y);
                    rt.sizeDelta = Vertical ? new Vector2(size.x, _cellSizes[i]) : new Vector2(_cellSizes[i], size.y);
                }
                ActiveCellViews.Add(cellView);
                cellViewVisibilityChanged?.Invoke(cellView);
            }
            ScrollPosition = scrollPositionFactor * ScrollSize;
        }

        void RecycleCell(EnhancedScrollerCellView cellView)
        {
            _recycledCellViews.Add(cellView);
            cellView.transform.SetParent(_recycledContainer, false);
            cellView.dataIndex = 0;
            cellView.cellIndex = 0;
            cellView.active = false;
            cellViewVisibilityChanged?.Invoke(cellView);
        }

        public void ClearActive()
        {
            var views = ActiveCellViews.ToArray();
            ActiveCellViews.Clear();
            foreach (var cellView in views) if (cellView != null) RecycleCell(cellView);
        }

        public float GetScrollPositionForCellViewIndex(int cellViewIndex, CellViewPositionEnum insertPosition)
        {
            if (_cellOffsets.Count == 0) return 0f;
            cellViewIndex = Mathf.Clamp(cellViewIndex, 0, _cellOffsets.Count - 1);
            return insertPosition == CellViewPositionEnum.Before ? _cellOffsets[cellViewIndex] : _cellOffsets[cellViewIndex] + _cellSizes[cellViewIndex];
        }

        public float GetScrollPositionForDataIndex(int dataIndex, CellViewPositionEnum insertPosition)
            => GetScrollPositionForCellViewIndex(dataIndex, insertPosition);

        public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0f, float cellOffset = 0f, bool useSpacing = true,
            TweenType tweenType = TweenType.immediate, float tweenTime = 0f, Action jumpComplete = null,
            LoopJumpDirectionEnum loopJumpDirection = LoopJumpDirectionEnum.Closest, bool forceCalculateRange = false)
        {
            EnsureSetup();
            JumpedToDataIndex = dataIndex;
            float cellSize = dataIndex >= 0 && dataIndex < _cellSizes.Count ? _cellSizes[dataIndex] + (useSpacing ? spacing : 0f) : 0f;
            float target = GetScrollPositionForDataIndex(dataIndex, CellViewPositionEnum.Before) - scrollerOffset * ScrollRectSize + cellOffset * cellSize;
            if (!loop) target = Mathf.Clamp(target, 0f, ScrollSize);
            if (tweenType == TweenType.immediate || tweenTime <= 0f || !isActiveAndEnabled)
            {
                ScrollPosition = target;
                jumpComplete?.Invoke();
                return;
            }
            StartCoroutine(TweenPosition(target, tweenTime, jumpComplete));
        }

        IEnumerator TweenPosition(float target, float time, Action jumpComplete)
        {
            float start = _scrollPosition, elapsed = 0f;
            IsTweening = true;
            scrollerTweeningChanged?.Invoke(this, true);
            while (elapsed < time)
            {
                elapsed += Time.unscaledDeltaTime;
                ScrollPosition = start + (target - start) * Mathf.Clamp01(elapsed / time);
                yield return null;
            }
            ScrollPosition = target;
            IsTweening = false;
            scrollerTweeningChanged?.Invoke(this, false);
            jumpComplete?.Invoke();
        }
    }
}
