using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.SuperSimpleDemo
{
    /// <summary>
    /// This class is the data object that holds some text about to
    /// be shown in a cell.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// The only data each cell in this demo needs is one string.
        /// </summary>
        public string someText;
    }
}
