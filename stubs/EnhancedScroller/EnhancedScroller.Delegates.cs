namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate signature gets called whenever the scroll position changes.
    /// </summary>
    public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, UnityEngine.Vector2 val, float scrollPosition);

    /// <summary>
    /// This delegate signature gets called whenever an EnhancedScrollerCellView's visibility changes.
    /// </summary>
    public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);

    /// <summary>
    /// This delegate gets called whenever the scroller.Scroll, ScrollTo or JumpTo functions are called.
    /// </summary>
    public delegate void ScrollerScrollingChangedDelegate(EnhancedScroller scroller, bool scrolling);
}
