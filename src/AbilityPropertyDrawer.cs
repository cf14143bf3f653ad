using UnityEngine;

/// <summary>
/// Shows one AbilityProperty (its drawer field points back here): the price of the next click and
/// the used / unlocked / locked marks of the levels above the starting one.
/// </summary>
public abstract class AbilityPropertyDrawer : MonoBehaviour
{
	public AbilityProperty property;

	public void UpdateRoot()
	{
		// The next level's price, which ClickProperty takes; at the top, where it takes none, the top level's.
		int price = this.property.GetNextValueExists(1) ? this.property.GetNextPrice() : this.property.price[this.property.GetCurrentValue()];
		this.SetPrice(price.ToString());
		this.ShowProgress(new int[] { this.property.GetUsedIndex(), this.property.GetUsedOrUnlockedIndex() });
	}

	public abstract void SetPrice(string text);

	public abstract void ShowProgress(int[] values);
}
