/*
 * Fills each level button in the row with a one-level range, counting up from
 * dataLevel.startLevel, and shows a fake over every slot whose level is past dataLevel.endLevel.
 */
using System.Collections.Generic;
using UnityEngine;

public class CellViewGroupLevel : global::EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
{
	public void SetData(DataLevel dataLevel)
	{
		for (int i = dataLevel.startLevel, j = 0; j < this.buttons.Count; j++)
		{
			this.buttons[j].dataLevel = new DataLevel
			{
				startLevel = i,
				endLevel = i + 1
			};
			this.buttons[j].SetData();
			// Take startLevel 10, endLevel 11 and three buttons. Levels 10 and 11 get no fake.
			// Level 12 gets a fake, and its button hides because 12 is not the startLevel.
			if (dataLevel.endLevel >= i)
			{
				this.fakes[j].SetActive(false);
			}
			else
			{
				this.fakes[j].SetActive(true);
			}
			if (this.fakes[j].activeSelf)
			{
				this.buttons[j].gameObject.SetActive(dataLevel.startLevel == i);
			}
			else
			{
				this.buttons[j].gameObject.SetActive(true);
			}
			i++;
		}
	}

	[SerializeField]
	private List<MenuLevelButton> buttons;

	[SerializeField]
	private List<GameObject> fakes;
}
