using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// One upgradable ability. Each level (SkillPeace) has its price, its value and its state (a
/// SkillIndicatorState: used, unlocked or locked), in that order along the levels; levels[0] is the
/// starting level, always used. The used value is the index of the highest used level.
/// </summary>
[Serializable]
public class AbilityProperty
{
	public string propertyName;

	public AbilityPropertyDrawer drawer;

	public SkillPeace[] levels;

	public int[] price
	{
		get
		{
			return this.levels.Select((SkillPeace level) => level.price).ToArray();
		}
	}

	public int GetUsedValue()
	{
		return this.levels.Count((SkillPeace level) => level.state == (int)SkillIndicatorState.used) - 1;
	}

	public int GetCurrentValue()
	{
		return this.GetUsedValue();
	}

	public bool GetNextValueExists(int step)
	{
		return this.GetUsedValue() + step < this.levels.Length;
	}

	public bool GetPrevValueExists(int step)
	{
		return this.GetUsedValue() - step >= 0;
	}

	public int GetNextPrice()
	{
		return this.levels[this.GetUsedValue() + 1].price;
	}

	/// <summary>
	/// The level after the used one becomes used and a locked level after it unlocked; nothing happens
	/// at the last level.
	/// </summary>
	public void UnlockNextValue()
	{
		int next = this.GetUsedValue() + 1;
		if (next < this.levels.Length)
		{
			this.levels[next].state = (int)SkillIndicatorState.used;
			if (next + 1 < this.levels.Length && this.levels[next + 1].state == (int)SkillIndicatorState.locked)
			{
				this.levels[next + 1].state = (int)SkillIndicatorState.unlocked;
			}
		}
	}

	/// <summary>
	/// The highest used level goes back to unlocked and an unlocked level after it locked; the starting
	/// level stays used.
	/// </summary>
	public void UseLastValue()
	{
		int last = this.GetUsedValue();
		if (last > 0)
		{
			if (last + 1 < this.levels.Length && this.levels[last + 1].state == (int)SkillIndicatorState.unlocked)
			{
				this.levels[last + 1].state = (int)SkillIndicatorState.locked;
			}
			this.levels[last].state = (int)SkillIndicatorState.unlocked;
		}
	}

	/// <summary>
	/// Used levels above the starting one.
	/// </summary>
	public int GetUsedIndex()
	{
		return this.GetUsedValue();
	}

	public int GetUnlockedIndex()
	{
		return this.levels.Count((SkillPeace level) => level.state == (int)SkillIndicatorState.unlocked);
	}

	public int GetUsedOrUnlockedIndex()
	{
		return this.GetUsedIndex() + this.GetUnlockedIndex();
	}
}
