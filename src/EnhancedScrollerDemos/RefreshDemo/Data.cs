using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;


namespace EnhancedScrollerDemos.RefreshDemo
{
    /// <summary>
    /// This class is the data object that holds some text about to
    /// be shown in a cell.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Public field, so cell views can read and overwrite the text directly.
        /// </summary>
        public string someText;
    }
}
