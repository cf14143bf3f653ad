/*
 * Sells the game's in-app products through Unity IAP and reports each step to analytics through
 * HandleFireBase. Awake registers five product ids with the store once, and OnInitialized keeps
 * the returned controller in static fields shared by every instance. PurchaserInapp stores the
 * caller's callback in the static onCompleted. The store then answers through ProcessPurchase or
 * OnPurchaseFailed, which end in OnPurchaseSuccess or OnPurchaseFailure and invoke that callback.
 * _lstInapp links each enum value, display name and store id, and GetID and GetInappEmpty convert
 * between them.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class InAppManager : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// node has no entry in _lstInapp; GetID returns it for any product id it does not know.
	/// </summary>
	public enum TYPE_INAPP
	{
		remove_ads,
		pack_1,
		pack_2,
		popular,
		best,
		node
	}

	public class InappEmpty
	{
		public TYPE_INAPP idInapp;
		public string nameInapp;
		public string key_Inapp;
	}

	/// <summary>
	/// This lookup table is searched in both directions. Each enum value and each store id should
	/// appear at most once, because List.Find returns only the first match.
	/// </summary>
	public static List<InappEmpty> _lstInapp = new List<InappEmpty>
	{
		new InappEmpty { idInapp = TYPE_INAPP.remove_ads, nameInapp = "Remove Ads", key_Inapp = KEY_removeads },
		new InappEmpty { idInapp = TYPE_INAPP.pack_1, nameInapp = "Coin Pack 1", key_Inapp = KEY_normalgold },
		new InappEmpty { idInapp = TYPE_INAPP.pack_2, nameInapp = "Coin Pack 2", key_Inapp = KEY_diamondgold },
		new InappEmpty { idInapp = TYPE_INAPP.popular, nameInapp = "Popular", key_Inapp = KEY_popular },
		new InappEmpty { idInapp = TYPE_INAPP.best, nameInapp = "Best Value", key_Inapp = KEY_bestvalue }
	};

	public const string KEY_popular = "stickman.destroy.popular";
	public const string KEY_bestvalue = "stickman.destroy.best";

	public const string KEY_normalgold = "stickman.destroy.packcoin1";
	public const string KEY_diamondgold = "stickman.destroy.packcoin2";

	public const string KEY_removeads = "stickman.destroy.removeads";

	public static InAppManager Instance;
	/// <summary>
	/// Static, so the store connection outlives this component and a later instance reuses it
	/// instead of initializing again.
	/// </summary>
	private static IStoreController m_StoreController; // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems
	
	void Awake()
	{
		Instance = this;		
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}
	
	/// <summary>
	/// Holds one callback at a time, so a new PurchaserInapp call replaces any callback still
	/// waiting for an earlier purchase's result.
	/// </summary>
	private static Action<bool> onCompleted;

	/// <summary>
	/// Start resets this to false, so it only takes effect when it is set after startup.
	/// </summary>
	public bool isTester = false;
	
	void Start()
	{
		isTester = false;
	}

	/// <summary>
	/// Coin packs are registered as Consumable so they can be bought repeatedly; popular, best
	/// value and remove ads are NonConsumable. Initialization finishes asynchronously in
	/// OnInitialized or OnInitializeFailed.
	/// </summary>
	private void InitializePurchasing()
	{
		if (IsInitialized())
		{
			return;
		}

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		builder.AddProduct(KEY_popular, ProductType.NonConsumable);
		builder.AddProduct(KEY_bestvalue, ProductType.NonConsumable);
		builder.AddProduct(KEY_normalgold, ProductType.Consumable);
		builder.AddProduct(KEY_diamondgold, ProductType.Consumable);
		builder.AddProduct(KEY_removeads, ProductType.NonConsumable);

		UnityPurchasing.Initialize(this, builder);
	}

	/// <summary>
	/// Both fields are set together in OnInitialized, so they stay null until the store reports
	/// success.
	/// </summary>
	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void PurchaserInapp(string productId, Action<bool> action)
	{
		onCompleted = action;

		// Tester mode reports success at once without contacting the store. It then clears itself,
		// so only one purchase is bypassed each time it is set.
		if (isTester == true)
		{
			onCompleted = null;
			isTester = false;

			action(true);
			return;
		}

		// An id missing from _lstInapp maps to node, which has no table entry. The lookup then
		// yields null and an exception is thrown before any store call.
		InAppManager.InappEmpty inAppEmpty = GetInappEmpty((InAppManager.TYPE_INAPP) GetID(productId));
		if (inAppEmpty == null)
		{
			throw new Exception();
		}

		HandleFireBase.PushEvent("recieve_iap_buy_" +
		                          inAppEmpty.key_Inapp.Replace('-', '_'));

		// If Purchasing has been initialized ...
		if (IsInitialized())
		{
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = m_StoreController.products.WithID(productId);


			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: {0}", product.definition.id));
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
				// asynchronously.
				m_StoreController.InitiatePurchase(product);
			}
			// Otherwise ...
			else
			{
				// ... report the product look-up failure situation  
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				// In this branch the appended flag is always "False", giving for example
				// "iap_stickman.destroy.popular_false_False".
				onCompleted(false);
				HandleFireBase.PushEvent("iap_" + inAppEmpty.key_Inapp + "_false_" +
				                          (product != null && product.availableToPurchase).ToString());
			}
		}
		// Otherwise ...
		else
		{
			// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
			// retrying initiailization.
			Debug.Log("BuyProductID FAIL. Not initialized.");
			onCompleted(false);
			HandleFireBase.PushEvent("iap_" + inAppEmpty.key_Inapp + "_false_" + "init");
		}
	}

	/// <summary>
	/// Reports through action: 1 when the Apple restore call succeeds, and 0 otherwise. It also
	/// reports 0 when the store is not ready or the platform is neither iOS nor macOS.
	/// </summary>
	public void RestorePurchases(Action<int> action)
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized())
		{
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			action(0);
			return;
		}

		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
		    Application.platform == RuntimePlatform.OSXPlayer)
		{
			// ... begin restoring purchases
			Debug.Log("RestorePurchases started ...");
			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions((result) =>
			{
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				Debug.Log("RestorePurchases continuing: " + result +
				          ". If no further messages, no purchases available to restore.");
				if (result)
				{
					action(1);
					return;
				}

				action(0);
			});
		}
		// Otherwise ...
		else
		{
			// We are not running on an Apple device. No work is necessary to restore purchases.
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
			action(0);
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");

		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	/// <summary>
	/// Runs for both new and restored purchases. The success analytics event is sent before the
	/// product branches, for every product found in _lstInapp.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		InAppManager.InappEmpty inAppEmpty =
			GetInappEmpty((InAppManager.TYPE_INAPP) GetID(args.purchasedProduct.definition.id));
		if (inAppEmpty != null)
		{
			HandleFireBase.PushEventData(inAppEmpty.key_Inapp, "success");
		}

		if (String.Equals(args.purchasedProduct.definition.id, KEY_popular, StringComparison.Ordinal))
		{
			Debug.Log($"ProcessPurchase: PASS. Product: '{args.purchasedProduct.definition.id}'");
			OnPurchaseSuccess(KEY_popular);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, KEY_bestvalue, StringComparison.Ordinal))
		{
			Debug.Log($"ProcessPurchase: PASS. Product: '{args.purchasedProduct.definition.id}'");
			OnPurchaseSuccess(KEY_bestvalue);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, KEY_normalgold, StringComparison.Ordinal))
		{
			Debug.Log($"ProcessPurchase: PASS. Product: '{args.purchasedProduct.definition.id}'");
			OnPurchaseSuccess(KEY_normalgold);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, KEY_diamondgold, StringComparison.Ordinal))
		{
			Debug.Log($"ProcessPurchase: PASS. Product: '{args.purchasedProduct.definition.id}'");
			OnPurchaseSuccess(KEY_diamondgold);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, KEY_removeads, StringComparison.Ordinal))
		{
			Debug.Log($"ProcessPurchase: PASS. Product: '{args.purchasedProduct.definition.id}'");
			// Remove ads is the only product whose reward is applied here; the other products only
			// signal success through the callback.
			GameData.instance.removeAds = 1;
			OnPurchaseSuccess(KEY_removeads);
		}
		// Returning Complete tells Unity IAP the purchase is finished, so it is not delivered
		// again as pending.
		return PurchaseProcessingResult.Complete;
	}

	private void OnPurchaseSuccess(string productID)
	{
		Debug.Log("___OnPurchaseSuccess: " + productID);

		// The search includes inactive objects. When no SettingManager exists the call is skipped
		// and the callback still runs.
		FindObjectOfType<SettingManager>(true)?.ButtonRate();
		onCompleted(true);
	}

	private void OnPurchaseFailure(string productID)
	{
		Debug.Log("___OnPurchaseFailure: " + productID);
		onCompleted(false);
		InAppManager.InappEmpty inAppEmpty =
			GetInappEmpty((InAppManager.TYPE_INAPP) GetID(productID));
		if (inAppEmpty != null)
		{
			HandleFireBase.PushEventData(inAppEmpty.key_Inapp, "false_missing");
		}
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log($"OnPurchaseFailed: FAIL. Product: '{product.definition.storeSpecificId}', PurchaseFailureReason: {failureReason}");

		// Sends "false_missing_purchase" here and then "false_missing" inside OnPurchaseFailure,
		// so each failed purchase produces two analytics events before the callback receives
		// false.
		InAppManager.InappEmpty inAppEmpty =
			GetInappEmpty((InAppManager.TYPE_INAPP) GetID(product.definition.id));
		if (inAppEmpty != null)
		{
			HandleFireBase.PushEventData(inAppEmpty.key_Inapp, "false_missing_purchase");
		}

		OnPurchaseFailure(product.definition.id);
	}

	/// <summary>
	/// Returns null when the store is not initialized or when the id is not among its products.
	/// </summary>
	public ProductMetadata GetProductMetadata(string productID)
	{
		if (m_StoreController == null)
		{
			return null;
		}

		// Retrieve product data from Unity IAP.
		Product product = m_StoreController.products.WithID(productID);
		if (product == null)
		{
			return null;
		}

		return product.metadata;
	}

	/// <summary>
	/// The price string comes from the store metadata, already formatted for the user's locale;
	/// null is passed through when no metadata is available.
	/// </summary>
	public string GetLocalPrice(string productID)
	{
		ProductMetadata meta = GetProductMetadata(productID);
		if (meta == null)
		{
			return null;
		}

		return meta.localizedPriceString;
	}

	public static InAppManager.InappEmpty GetInappEmpty(InAppManager.TYPE_INAPP id)
	{
		return _lstInapp.Find((x) => x.idInapp == id);
	}

	/// <summary>
	/// Ids are compared by exact string match, so "stickman.destroy.packcoin1" gives pack_1 and any
	/// other text gives node.
	/// </summary>
	public static InAppManager.TYPE_INAPP GetID(string productId)
	{
		InAppManager.InappEmpty inAppEmpty = _lstInapp.Find((x) => x.key_Inapp == productId);
		return inAppEmpty != null ? inAppEmpty.idInapp : TYPE_INAPP.node;
	}
}
