using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.ViewDrivenCellSizes
{
    /// <summary>
    /// This class is the data object that holds some text and the size of
    /// the cell it is shown in.
    /// </summary>
    public class Data
    {
        public string someText;
        /// <summary>
        /// Kept per data item, so cells in one list may differ in size.
        /// </summary>
        public float cellSize;
    }
}
