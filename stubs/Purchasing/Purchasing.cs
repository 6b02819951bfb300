// Stand-in for Unity IAP (UnityEngine.Purchasing): no real store is on this machine; the stand-in store initialises with the configured products and answers every purchase unpaid.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum AppStore { NotSpecified, GooglePlay }
	public enum FakeStoreUIMode { StandardUser }

	public static class GooglePlay { public const string Name = "GooglePlay"; }
	public static class AppleAppStore { public const string Name = "AppleAppStore"; }

	/// <summary>Store-specific ids of a product: id for each store name.</summary>
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> m_Dic = new Dictionary<string, string>();
		public void Add (string id, params string[] stores) { foreach (string store in stores) m_Dic[store] = id; }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator () { return m_Dic.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator () { return GetEnumerator(); }
	}

	public class ProductDefinition
	{
		public readonly string id;
		public ProductDefinition (string id) { this.id = id; }
	}

	public class Product
	{
		public readonly ProductDefinition definition;
		public bool availableToPurchase { get; internal set; }
		public string receipt { get; internal set; }
		public string transactionID { get; internal set; }
		internal Product (ProductDefinition definition) { this.definition = definition; }
	}

	public class ProductCollection
	{
		readonly List<Product> m_Products;
		internal ProductCollection (List<Product> products) { m_Products = products; }
		public Product[] all { get { return m_Products.ToArray(); } }
		public Product WithID (string id) { return m_Products.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public readonly Product purchasedProduct;
		internal PurchaseEventArgs (Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IStoreExtension { }

	public interface IExtensionProvider
	{
		T GetExtension<T> () where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RegisterPurchaseDeferredListener (Action<Product> callback);
		void RestoreTransactions (Action<bool> callback);
	}

	public interface ITransactionHistoryExtensions : IStoreExtension { }

	public class StandardPurchasingModule
	{
		public FakeStoreUIMode useFakeStoreUIMode;
		/// <summary>Off a phone there is no platform store.</summary>
		public AppStore appStore { get { return AppStore.NotSpecified; } }
		StandardPurchasingModule () { }
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		ConfigurationBuilder () { }
		public static ConfigurationBuilder Instance (StandardPurchasingModule first) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct (string id, ProductType type, IDs storeIDs)
		{
			products.Add(new ProductDefinition(id));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>Reports to the listener on the next frame, as the store answers asynchronously: initialised with the configured products, or NoProductsAvailable when there are none.</summary>
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new FakeStore(listener, builder.products);
			FrameLoop.Post(delegate {
				if (builder.products.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				else listener.OnInitialized(store, store);
			});
		}
	}

	/// <summary>
	/// The store on this machine. It takes no payment: a purchase fails with PaymentDeclined, unless a test
	/// has set NextPurchaseReceipt; then that receipt is delivered once to ProcessPurchase, where the game's
	/// own receipt check runs on it.
	/// </summary>
	public class FakeStore : IStoreController, IExtensionProvider, IAppleExtensions, ITransactionHistoryExtensions
	{
		/// <summary>Only tests set this.</summary>
		public static string NextPurchaseReceipt;

		readonly IStoreListener m_Listener;
		readonly ProductCollection m_Products;

		internal FakeStore (IStoreListener listener, List<ProductDefinition> definitions)
		{
			m_Listener = listener;
			var products = new List<Product>();
			foreach (ProductDefinition d in definitions) products.Add(new Product(d) { availableToPurchase = true });
			m_Products = new ProductCollection(products);
		}

		public ProductCollection products { get { return m_Products; } }

		public void InitiatePurchase (Product product)
		{
			string receipt = NextPurchaseReceipt;
			NextPurchaseReceipt = null;
			FrameLoop.Post(delegate {
				if (receipt == null) {
					m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				product.receipt = receipt;
				product.transactionID = Guid.NewGuid().ToString("N");
				m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
			});
		}

		public T GetExtension<T> () where T : IStoreExtension { return this is T ? (T)(object)this : default(T); }

		public void RegisterPurchaseDeferredListener (Action<Product> callback) { }

		/// <summary>Nothing was bought here, so there is nothing to restore.</summary>
		public void RestoreTransactions (Action<bool> callback) { FrameLoop.Post(delegate { callback(true); }); }
	}
}

namespace UnityEngine.Store
{
	public class UserInfo { }
}
