/*
 * Fills the attached Text with the store's localized price for the product chosen in the
 * inspector. It maps the enum to its store id, asks InAppManager.Instance, and refreshes each time
 * the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class LocalPriceInapp : MonoBehaviour
{
	private Text priceText;
	[SerializeField] private InAppManager.TYPE_INAPP Type_productID;

	private void OnEnable()
	{
		priceText = GetComponent<Text>();
		// node has no case and leaves the text unchanged. Before the store is initialized,
		// GetLocalPrice returns null and the text receives that null.
		switch (Type_productID)
		{
			case InAppManager.TYPE_INAPP.remove_ads: priceText.text = InAppManager.Instance.GetLocalPrice(InAppManager.KEY_removeads); break;
			case InAppManager.TYPE_INAPP.popular:
				priceText.text = InAppManager.Instance.GetLocalPrice(InAppManager.KEY_popular); break;
			case InAppManager.TYPE_INAPP.best:
				priceText.text = InAppManager.Instance.GetLocalPrice(InAppManager.KEY_bestvalue); break;

			case InAppManager.TYPE_INAPP.pack_1: priceText.text = InAppManager.Instance.GetLocalPrice(InAppManager.KEY_normalgold); break;
			case InAppManager.TYPE_INAPP.pack_2: priceText.text = InAppManager.Instance.GetLocalPrice(InAppManager.KEY_diamondgold); break;
		}
	}
}
