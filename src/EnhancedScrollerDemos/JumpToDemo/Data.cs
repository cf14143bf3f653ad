/*
 * Data class with a single string field, cellText.
 */
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.JumpToDemo
{
    public class Data
    {
        public string cellText;
    }
}
