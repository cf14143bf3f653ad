/*
 * Draws one property, found by propertyName, as a row of colored indicators and a price text. A
 * click is passed to the canvas, which then redraws every drawer.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityIndicator : AbilityPropertyDrawer
{
    public AbilitiesCanvas abilitiesCanvas;

    public string propertyName;

    public Text priceText;

    public Image[] indicators;

    public Color lockedColor;

    public Color unlockedColor;

    public Color usedColor;

    public void HandleClick(int direction)
    {
        abilitiesCanvas.ClickProperty(abilitiesCanvas.GetAbilityProperty(propertyName), direction);
        abilitiesCanvas.UpdatePropertyDrawers();
    }

    public override void SetPrice(string text)
    {
        priceText.text = text;
    }

    /// <summary>
    /// values[0] marks the used count and values[1] the unlocked bound; with 5 indicators and
    /// values {2, 4}, indicators 0–1 are used, 2–3 are unlocked and 4 is locked.
    /// </summary>
    public override void ShowProgress(int[] values)
    {
        for (int i = 0; i < indicators.Length; i++)
        {
            if (i < values[0])
            {
                indicators[i].color = usedColor;
            }
            else if (i < values[1])
            {
                indicators[i].color = unlockedColor;
            }
            else
            {
                indicators[i].color = lockedColor;
            }
        }
    }
}
