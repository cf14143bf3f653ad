/*
 * Gives each outfit button in the row one outfit id, counting up from dataOutfit.startOutfit;
 * endOutfit is not read.
 */
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

[Serializable]
public class CellviewOutfit : EnhancedScrollerCellView
{
	public void SetData(DataOutfit dataOutfit)
	{
		for (int i = dataOutfit.startOutfit; i < dataOutfit.startOutfit + this.buttons.Count; i++)
		{
			// With startOutfit 8 and four buttons, ids 8 to 11 go to slots 0 to 3.
			int buttonIndex = i - dataOutfit.startOutfit;
			this.buttons[buttonIndex].data = new DataOutfit
			{
				startOutfit = i,
				endOutfit = i + 1
			};
			this.buttons[buttonIndex].SetData();
		}
	}

	[SerializeField]
	private List<OutfitItemButton> buttons;
}
