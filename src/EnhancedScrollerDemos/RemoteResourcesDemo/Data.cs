using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.RemoteResourcesDemo
{
    /// <summary>
    /// This class is the data object that holds an image address and its
    /// dimensions about to be shown in a cell.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Dimensions are a Vector2 of floats, kept beside the address string.
        /// </summary>
        public Vector2 imageDimensions;
        public string imageUrl;
    }
}
