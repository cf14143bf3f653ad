using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's health bar on the level HUD: its fill shows the share of health left.
/// </summary>
public class UIHealthbar : MonoBehaviour
{
	public Image fillImage;

	/// <summary>
	/// value is the share of health left, 0..1.
	/// </summary>
	public void SetValue(float value)
	{
		this.fillImage.fillAmount = value;
	}
}
