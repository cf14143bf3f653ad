using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// Handler for when the snapping of the scroller stops changes
    /// </summary>
    public delegate void ScrollerSnappedDelegate(EnhancedScroller scroller, int cellIndex, int dataIndex);

    /// <summary>
    /// Handler for when the tweening of the scroller changes
    /// </summary>
    public delegate void ScrollerTweeningChangedDelegate(EnhancedScroller scroller, bool tweening);
}
