/*
 * Passes one stunt's data to each button of a scroller cell; given null, the first button is
 * hidden and the rest get null.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

[System.Serializable]
public class CellViewStunt : EnhancedScrollerCellView
{
    [SerializeField] private List<ShopStuntButton> buttons;

    public void SetData(DataStunt dataStunt)
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            if (i == 0 && dataStunt == null)
                buttons[i].gameObject.SetActive(false);
            else
                buttons[i].SetData(dataStunt);
        }
    }
}
