using UnityEngine;
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.SnappingDemo
{
    /// <summary>
    /// This class is the data object that holds a reference to a sprite about to be shown in a cell.
    /// </summary>
    public class SlotData
    {
        /// <summary>
        /// Holds a reference to the sprite asset, not a copy of it.
        /// </summary>
        public Sprite sprite;
    }
}
