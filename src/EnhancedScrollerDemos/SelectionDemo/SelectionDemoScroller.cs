/*
 * Two selection delegates: one takes a bool, the other takes the EnhancedScrollerCellView
 * concerned.
 */
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.SelectionDemo
{
    public delegate void SelectedChangedDelegate(bool val);

    public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);
}
