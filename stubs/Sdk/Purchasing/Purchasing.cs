// Stand-in for Unity IAP (UnityEngine.Purchasing): initializes at once with the builder's products; purchases fail (UserCancelled) unless a test allows one.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseFailureReason { UserCancelled }

	public interface IStoreExtension { }

	public partial class ProductDefinition
	{
		public string id { get; }
		public string storeSpecificId => id;
		public ProductDefinition(string id) { this.id = id; }
	}

	public partial class ProductMetadata
	{
		public string localizedPriceString { get; internal set; }
	}

	public partial class Product
	{
		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; } = new ProductMetadata();
		/// <summary>
		/// Always true here. In Unity IAP this depends on the product data the store returns.
		/// </summary>
		public bool availableToPurchase => true;
		public Product(ProductDefinition definition) { this.definition = definition; }
	}

	public partial class ProductCollection
	{
		internal readonly List<Product> m_Products = new List<Product>();
		public Product WithID(string id) => m_Products.Find(p => p.definition.id == id);
	}

	public partial class PurchaseEventArgs
	{
		public Product purchasedProduct { get; }
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public partial class ConfigurationBuilder
	{
		internal readonly List<string> m_Ids = new List<string>();
		public static ConfigurationBuilder Instance(StandardPurchasingModule first) => new ConfigurationBuilder();
		public ConfigurationBuilder AddProduct(string id, ProductType type) { if (!m_Ids.Contains(id)) m_Ids.Add(id); return this; }
	}

	public partial class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public static partial class UnityPurchasing
	{
		static readonly Dictionary<string, string> s_Prices = new Dictionary<string, string>();
		internal static bool NextPurchaseSucceeds;
		static StoreController s_Controller;

		/// <summary>
		/// Hands the products to the listener straight away and never fails, pricing each at
		/// "$0.99" unless SetPrice gave another price. Unity IAP initializes asynchronously through
		/// a store and can report failure instead.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			s_Controller = new StoreController { m_Listener = listener };
			foreach (var id in builder.m_Ids) s_Controller.products.m_Products.Add(new Product(new ProductDefinition(id)) { metadata = { localizedPriceString = PriceOf(id) } });
			listener.OnInitialized(s_Controller, s_Controller);
		}

		public static void SetPrice(string productId, string priceText)
		{
			s_Prices[productId] = priceText;
			var product = s_Controller?.products.WithID(productId);
			if (product != null) product.metadata.localizedPriceString = priceText;
		}

		public static void SetNextPurchaseSucceeds(bool succeeds) => NextPurchaseSucceeds = succeeds;

		static string PriceOf(string id) => s_Prices.TryGetValue(id, out var p) ? p : "$0.99";
	}

	internal sealed class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
	{
		internal IStoreListener m_Listener;
		public ProductCollection products { get; } = new ProductCollection();
		public T GetExtension<T>() where T : IStoreExtension => this is T t ? t : default;
		/// <summary>
		/// Reports success at once without contacting any store, unlike Unity IAP, which asks the
		/// App Store to restore earlier purchases.
		/// </summary>
		public void RestoreTransactions(Action<bool> callback) => callback?.Invoke(true);

		public void InitiatePurchase(Product product)
		{
			if (!UnityPurchasing.NextPurchaseSucceeds) { m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled); return; }
			UnityPurchasing.NextPurchaseSucceeds = false;
			m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
		}
	}
}
