/*
 * Click delegates that take a string or an int, and a Data class holding one hour value.
 */
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.CellEvents
{
    public delegate void CellButtonTextClickedDelegate(string value);

    public delegate void CellButtonIntegerClickedDelegate(int value);

    public class Data
    {
        public int hour;
    }
}
