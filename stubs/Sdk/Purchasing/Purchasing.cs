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
		void Configure(IPurchasingBinder binder);
	}

	public interface IPurchasingBinder
	{
		void RegisterStore(string name, IStore store);
		void RegisterExtension<T>(T instance) where T : IStoreExtension;
		void RegisterConfiguration<T>(T instance) where T : IStoreConfiguration;
	}

	public interface IStore { }

	public abstract partial class AbstractPurchasingModule : IPurchasingModule
	{
		protected IPurchasingBinder m_Binder;

		public void Configure(IPurchasingBinder binder)
		{
			m_Binder = binder;
			Configure();
		}

		public abstract void Configure();

		protected void RegisterStore(string name, IStore store) => m_Binder?.RegisterStore(name, store);
		protected void BindExtension<T>(T instance) where T : IStoreExtension => m_Binder?.RegisterExtension(instance);
		protected void BindConfiguration<T>(T instance) where T : IStoreConfiguration => m_Binder?.RegisterConfiguration(instance);
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum FakeStoreUIMode { Default, StandardUser, DeveloperUser }
	public enum AppStore { NotSpecified, GooglePlay, AmazonAppStore, UDP, MacAppStore, AppleAppStore, WinRT, fake }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class MacAppStore { public const string Name = "MacAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }
	public static class AmazonApps { public const string Name = "AmazonAppStore"; }
	public static class WindowsStore { public const string Name = "WinRT"; }
	public static class FakeStore { public const string Name = "fake"; }

	public interface IStoreExtension { }
	public interface IStoreConfiguration { }

	public partial class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> m_Ids = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (var store in stores) m_Ids[store] = id;
		}

		public void Add(string id, params object[] stores)
		{
			foreach (var store in stores) m_Ids[store.ToString()] = id;
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => m_Ids.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => m_Ids.GetEnumerator();
	}

	public partial class ProductDefinition
	{
		public string id { get; }
		public string storeSpecificId { get; }
		public ProductType type { get; }
		public bool enabled { get; } = true;

		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId ?? id;
			this.type = type;
		}

		public ProductDefinition(string id, ProductType type) : this(id, null, type) { }

		public ProductDefinition(string id, string storeSpecificId, ProductType type, bool enabled) : this(id, storeSpecificId, type)
		{
			this.enabled = enabled;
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
		public bool hasReceipt => !string.IsNullOrEmpty(receipt);
		public string appleOriginalTransactionID { get; internal set; }
		public bool appleProductIsRestored { get; internal set; }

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

		public Product[] all => m_Products.ToArray();
		public HashSet<Product> set => new HashSet<Product>(m_Products);

		public Product WithID(string id)
		{
			foreach (var p in m_Products) if (p.definition.id == id) return p;
			return null;
		}

		public Product WithStoreSpecificID(string id)
		{
			foreach (var p in m_Products) if (p.definition.storeSpecificId == id) return p;
			return null;
		}

		internal void Add(Product product) => m_Products.Add(product);
	}

	public partial class PurchaseEventArgs
	{
		public Product purchasedProduct { get; }
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public partial class PurchaseFailureDescription
	{
		public string productId { get; }
		public PurchaseFailureReason reason { get; }
		public string message { get; }

		public PurchaseFailureDescription(string productId, PurchaseFailureReason reason, string message)
		{
			this.productId = productId;
			this.reason = reason;
			this.message = message;
		}
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		void OnInitializeFailed(InitializationFailureReason error, string message) => OnInitializeFailed(error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IDetailedStoreListener : IStoreListener
	{
		void OnPurchaseFailed(Product product, PurchaseFailureDescription failureDescription);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product, string payload);
		void InitiatePurchase(string productId, string payload);
		void InitiatePurchase(Product product);
		void InitiatePurchase(string productId);
		void FetchAdditionalProducts(HashSet<ProductDefinition> additionalProducts, Action successCallback, Action<InitializationFailureReason> failCallback);
		void ConfirmPendingPurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
		void RestoreTransactions(Action<bool, string> callback);
		void RefreshAppReceipt(Action<string> successCallback, Action errorCallback);
		string GetTransactionReceiptForProduct(Product product);
		void SetApplicationUsername(string applicationUsername);
		void RegisterPurchaseDeferredListener(Action<Product> callback);
		bool simulateAskToBuy { get; set; }
		void ContinuePromotionalPurchases();
		Dictionary<string, string> GetIntroductoryPriceDictionary();
		Dictionary<string, string> GetProductDetails();
	}

	public interface IGooglePlayStoreExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
		void RestoreTransactions(Action<bool, string> callback);
		bool IsPurchasedProductDeferred(Product product);
		void UpgradeDowngradeSubscription(string oldSku, string newSku);
		void ConfirmSubscriptionPriceChange(string productId, Action<bool> callback);
	}

	public interface IGooglePlayConfiguration : IStoreConfiguration
	{
		void SetPublicKey(string key);
		bool aggressivelyRecoverLostPurchases { get; set; }
		void SetDeferredPurchaseListener(Action<Product> action);
		void SetQueryProductDetailsFailedListener(Action<int> action);
	}

	public interface IAppleConfiguration : IStoreConfiguration
	{
		string appReceipt { get; }
		bool canMakePayments { get; }
	}

	// Plain store extensions and configurations: restores succeed with nothing to restore.
	internal sealed class StandInStoreExtensions : IAppleExtensions, IGooglePlayStoreExtensions, IGooglePlayConfiguration, IAppleConfiguration
	{
		public void RestoreTransactions(Action<bool> callback) => callback?.Invoke(true);
		public void RestoreTransactions(Action<bool, string> callback) => callback?.Invoke(true, null);
		public void RefreshAppReceipt(Action<string> successCallback, Action errorCallback) => errorCallback?.Invoke();
		public string GetTransactionReceiptForProduct(Product product) => product?.receipt ?? "";
		public void SetApplicationUsername(string applicationUsername) { }
		public void RegisterPurchaseDeferredListener(Action<Product> callback) { }
		public bool simulateAskToBuy { get; set; }
		public void ContinuePromotionalPurchases() { }
		public Dictionary<string, string> GetIntroductoryPriceDictionary() => new Dictionary<string, string>();
		public Dictionary<string, string> GetProductDetails() => new Dictionary<string, string>();
		public bool IsPurchasedProductDeferred(Product product) => false;
		public void UpgradeDowngradeSubscription(string oldSku, string newSku) { }
		public void ConfirmSubscriptionPriceChange(string productId, Action<bool> callback) => callback?.Invoke(false);
		public void SetPublicKey(string key) { }
		public bool aggressivelyRecoverLostPurchases { get; set; }
		public void SetDeferredPurchaseListener(Action<Product> action) { }
		public void SetQueryProductDetailsFailedListener(Action<int> action) { }
		public string appReceipt => "";
		public bool canMakePayments => true;

		internal static readonly StandInStoreExtensions Instance = new StandInStoreExtensions();
	}

	public partial class ConfigurationBuilder
	{
		public HashSet<ProductDefinition> products { get; } = new HashSet<ProductDefinition>();
		public bool useCatalogProvider { get; set; }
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

		public ConfigurationBuilder AddProducts(IEnumerable<ProductDefinition> definitions)
		{
			foreach (var d in definitions) products.Add(d);
			return this;
		}

		public T Configure<T>() where T : IStoreConfiguration => StandInStoreExtensions.Instance is T t ? t : default(T);
	}

	public partial class StandardPurchasingModule : AbstractPurchasingModule
	{
		static StandardPurchasingModule s_Instance;

		public FakeStoreUIMode useFakeStoreUIMode { get; set; }
		public bool useFakeStoreAlways { get; set; }
		public AppStore appStore { get; } = AppStore.fake;

		public static StandardPurchasingModule Instance() => s_Instance ?? (s_Instance = new StandardPurchasingModule());
		public static StandardPurchasingModule Instance(AppStore androidStore) => Instance();

		public override void Configure() { }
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

		public static void ClearTransactionLog() { }

		// Test-only: the localized price text of a product (default "$0.99"), also for products already initialized.
		public static void SetPrice(string productId, string priceText)
		{
			Prices[productId] = priceText;
			var product = s_Controller?.products.WithID(productId);
			if (product != null) product.metadata = MetadataFor(productId);
		}

		// Test-only: the next purchase (one) succeeds and reaches ProcessPurchase.
		public static void SetNextPurchaseSucceeds(bool succeeds) => NextPurchaseSucceeds = succeeds;

		// Test-only: Initialize reports OnInitializeFailed(PurchasingUnavailable) while set.
		public static void FailInitialization(bool fail) => s_FailInitialization = fail;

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
			// A Pending result keeps the purchase open until ConfirmPendingPurchase.
			if (m_Listener.ProcessPurchase(new PurchaseEventArgs(known)) == PurchaseProcessingResult.Pending)
				m_Pending.Add(known);
		}

		public void InitiatePurchase(string productId, string payload) => InitiatePurchase(products.WithID(productId) ?? new Product(new ProductDefinition(productId, ProductType.Consumable), new ProductMetadata()), payload);
		public void InitiatePurchase(Product product) => InitiatePurchase(product, "");
		public void InitiatePurchase(string productId) => InitiatePurchase(productId, "");

		public void FetchAdditionalProducts(HashSet<ProductDefinition> additionalProducts, Action successCallback, Action<InitializationFailureReason> failCallback)
		{
			if (additionalProducts != null) foreach (var d in additionalProducts) AddProduct(d);
			successCallback?.Invoke();
		}

		public void ConfirmPendingPurchase(Product product)
		{
			if (product != null) m_Pending.Remove(product);
		}
	}
}
