// Stand-in for Unity IAP (UnityEngine.Purchasing): initializes at once with the builder's products; purchases fail (UserCancelled) unless a test allows one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule
	{
	}

	public abstract partial class AbstractPurchasingModule : IPurchasingModule
	{
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public interface IStoreExtension { }
	public interface IStoreConfiguration { }

	public partial class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> m_Ids = new Dictionary<string, string>();

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => m_Ids.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => m_Ids.GetEnumerator();
	}

	public partial class ProductDefinition
	{
		public string id { get; }
		public string storeSpecificId { get; }
		public ProductType type { get; }

		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId ?? id;
			this.type = type;
		}

		public override bool Equals(object obj) => obj is ProductDefinition other && other.id == id;
		public override int GetHashCode() => id == null ? 0 : id.GetHashCode();
	}

	public partial class ProductMetadata
	{
		public string localizedPriceString { get; internal set; }
		public string localizedTitle { get; internal set; }
		public string localizedDescription { get; internal set; }
		public string isoCurrencyCode { get; internal set; }
		public decimal localizedPrice { get; internal set; }

		public ProductMetadata() { }

		public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
		{
			localizedPriceString = priceString;
			localizedTitle = title;
			localizedDescription = description;
			isoCurrencyCode = currencyCode;
			this.localizedPrice = localizedPrice;
		}
	}

	public partial class Product
	{
		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; internal set; }
		public bool availableToPurchase { get; internal set; } = true;
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }

		public Product(ProductDefinition definition, ProductMetadata metadata)
		{
			this.definition = definition;
			this.metadata = metadata;
		}

		public override bool Equals(object obj) => obj is Product other && Equals(other.definition, definition);
		public override int GetHashCode() => definition == null ? 0 : definition.GetHashCode();
	}

	public partial class ProductCollection
	{
		readonly List<Product> m_Products;

		public ProductCollection(IEnumerable<Product> products)
		{
			m_Products = new List<Product>(products);
		}

		public Product WithID(string id)
		{
			foreach (var p in m_Products) if (p.definition.id == id) return p;
			return null;
		}

		internal void Add(Product product) => m_Products.Add(product);
	}

	public partial class PurchaseEventArgs
	{
		public Product purchasedProduct { get; }
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		void OnInitializeFailed(InitializationFailureReason error, string message) => OnInitializeFailed(error);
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

	public interface IGooglePlayStoreExtensions : IStoreExtension
	{
	}

	public interface IGooglePlayConfiguration : IStoreConfiguration
	{
	}

	public interface IAppleConfiguration : IStoreConfiguration
	{
	}

	internal sealed class StandInStoreExtensions : IAppleExtensions, IGooglePlayStoreExtensions, IGooglePlayConfiguration, IAppleConfiguration
	{
		public void RestoreTransactions(Action<bool> callback) => callback?.Invoke(true);

		internal static readonly StandInStoreExtensions Instance = new StandInStoreExtensions();
	}

	public partial class ConfigurationBuilder
	{
		public HashSet<ProductDefinition> products { get; } = new HashSet<ProductDefinition>();
		public IPurchasingModule module { get; }

		ConfigurationBuilder(IPurchasingModule module) { this.module = module; }

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder(first);

		public ConfigurationBuilder AddProduct(string id, ProductType type) => AddProduct(id, type, null);

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			string storeId = id;
			if (storeIDs != null) foreach (var kv in storeIDs) { storeId = kv.Value; break; }
			products.Add(new ProductDefinition(id, storeId, type));
			return this;
		}
	}

	public partial class StandardPurchasingModule : AbstractPurchasingModule
	{
		static StandardPurchasingModule s_Instance;

		public static StandardPurchasingModule Instance() => s_Instance ?? (s_Instance = new StandardPurchasingModule());
	}

	public static partial class UnityPurchasing
	{
		internal static readonly Dictionary<string, string> Prices = new Dictionary<string, string>();
		internal static bool NextPurchaseSucceeds;
		static bool s_FailInitialization;
		static StoreController s_Controller;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (s_FailInitialization)
			{
				listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable, "Purchasing is unavailable (stand-in).");
				return;
			}
			s_Controller = new StoreController(listener);
			foreach (var d in builder.products) s_Controller.AddProduct(d);
			listener.OnInitialized(s_Controller, StoreExtensionProvider.Instance);
		}

		public static void SetPrice(string productId, string priceText)
		{
			Prices[productId] = priceText;
			var product = s_Controller?.products.WithID(productId);
			if (product != null) product.metadata = MetadataFor(productId);
		}

		public static void SetNextPurchaseSucceeds(bool succeeds) => NextPurchaseSucceeds = succeeds;

		internal static ProductMetadata MetadataFor(string id)
		{
			string text = Prices.TryGetValue(id, out var p) ? p : "$0.99";
			var digits = new System.Text.StringBuilder();
			foreach (char c in text) if (char.IsDigit(c) || c == '.') digits.Append(c);
			decimal.TryParse(digits.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out var price);
			return new ProductMetadata(text, id, "", "USD", price);
		}
	}

	internal sealed class StoreExtensionProvider : IExtensionProvider
	{
		internal static readonly StoreExtensionProvider Instance = new StoreExtensionProvider();
		public T GetExtension<T>() where T : IStoreExtension => StandInStoreExtensions.Instance is T t ? t : default(T);
	}

	internal sealed class StoreController : IStoreController
	{
		readonly IStoreListener m_Listener;
		readonly HashSet<Product> m_Pending = new HashSet<Product>();

		public ProductCollection products { get; } = new ProductCollection(new Product[0]);

		internal StoreController(IStoreListener listener) { m_Listener = listener; }

		internal void AddProduct(ProductDefinition d)
		{
			if (products.WithID(d.id) == null) products.Add(new Product(d, UnityPurchasing.MetadataFor(d.id)));
		}

		public void InitiatePurchase(Product product, string payload)
		{
			var known = product == null ? null : products.WithID(product.definition.id);
			if (known == null || !known.availableToPurchase)
			{
				m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				return;
			}
			if (m_Pending.Contains(known))
			{
				m_Listener.OnPurchaseFailed(known, PurchaseFailureReason.ExistingPurchasePending);
				return;
			}
			if (!UnityPurchasing.NextPurchaseSucceeds)
			{
				m_Listener.OnPurchaseFailed(known, PurchaseFailureReason.UserCancelled);
				return;
			}
			UnityPurchasing.NextPurchaseSucceeds = false;
			known.transactionID = Guid.NewGuid().ToString("N");
			known.receipt = "{\"Store\":\"fake\",\"TransactionID\":\"" + known.transactionID + "\",\"Payload\":\"ThisIsFakeReceiptData\"}";
			if (m_Listener.ProcessPurchase(new PurchaseEventArgs(known)) == PurchaseProcessingResult.Pending)
				m_Pending.Add(known);
		}
		public void InitiatePurchase(Product product) => InitiatePurchase(product, "");
	}
}
