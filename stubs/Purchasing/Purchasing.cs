// Stand-in for the store's purchasing API (UnityEngine.Purchasing), a billing service that is not
// here. It answers every purchase unpaid (OnPurchaseFailed); only a test's own internal call
// (approve_purchases) makes it approve. The store keeps the receipt of an approved
// non-consumable, which restoring then finds.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, PaymentDeclined, UserCancelled, Unknown }
	public enum PurchaseProcessingResult { Complete, Pending }

	public interface IPurchasingModule { }
	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	// The ids that other stores know a product by; this store knows each by the product's own id.
	public class IDs
	{
		public void Add(string id, params string[] stores) { }
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public string storeSpecificId { get; internal set; }
		public ProductType type { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		/// <summary>
		/// Always true in this stub, whereas the real store reports whether the product could
		/// actually be fetched.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
		public bool hasReceipt { get { return UnityPurchasing.receipts.Contains(definition.storeSpecificId); } }
	}

	public class ProductCollection
	{
		internal readonly List<Product> products = new List<Product>();

		public Product[] all { get { return products.ToArray(); } }
		public Product WithID(string id) { return products.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			definitions.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// The store's receipts, by store specific id.
		internal static readonly HashSet<string> receipts = new HashSet<string>();
		// Only a test sets this: the store then approves each purchase.
		internal static bool approve_purchases;

		internal static void forget_receipts() { receipts.Clear(); }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store(listener);
			foreach (ProductDefinition definition in builder.definitions)
			{
				store.products.products.Add(new Product { definition = definition });
			}
			// Calls OnInitialized before returning, whereas the real Initialize answers later,
			// asynchronously.
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			readonly IStoreListener listener;

			public Store(IStoreListener listener) { this.listener = listener; }

			public ProductCollection products { get; } = new ProductCollection();

			public void InitiatePurchase(Product product)
			{
				if (!approve_purchases)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				if (product.definition.type == ProductType.NonConsumable) { receipts.Add(product.definition.storeSpecificId); }
				// The listener's return value is ignored, so returning Pending leaves nothing
				// pending here, unlike the real store.
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}

			public T GetExtension<T>() where T : IStoreExtension { return this is T ? (T)(object)this : default(T); }

			/// <summary>
			/// Reports success at once without calling ProcessPurchase for restored products, which
			/// the real Apple restore does.
			/// </summary>
			public void RestoreTransactions(Action<bool> callback) { callback(true); }
		}
	}
}
