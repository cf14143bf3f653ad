using UnityEngine;

/// <summary>
/// Marks a shop graphic that ShopManager fades in and out; cr is the CanvasRenderer of its object.
/// </summary>
public class ShopFade : MonoBehaviour
{
	public CanvasRenderer cr;

	private void Awake()
	{
		this.cr = base.GetComponent<CanvasRenderer>();
	}
}
