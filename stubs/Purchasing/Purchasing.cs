// Stand-in for the Unity IAP billing service: no store is reached, so every purchase answers unpaid.
// Only a test's own call may set ApprovePurchases; then the listener gets ProcessPurchase.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider { }

	public class ProductDefinition
	{
		public string id;
		public string storeSpecificId;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase;
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class ProductCollection
	{
		public readonly List<Product> all = new List<Product>();
		public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		public readonly ProductCollection products = new ProductCollection();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		public void AddProduct(string id, ProductType type)
		{
			// Every product is available and its type ignored here; Unity IAP takes these from the
			// store.
			products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, availableToPurchase = true });
		}
	}

	public class UnityPurchasing : IStoreController, IExtensionProvider
	{
		public static bool ApprovePurchases;
		readonly IStoreListener listener;
		public ProductCollection products { get; }

		UnityPurchasing(IStoreListener listener, ProductCollection products)
		{
			this.listener = listener;
			this.products = products;
		}

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			UnityPurchasing store = new UnityPurchasing(listener, builder.products);
			// Answers at once, inside Initialize; Unity IAP calls OnInitialized later, once the
			// store replies.
			listener.OnInitialized(store, store);
		}

		public void InitiatePurchase(Product product)
		{
			if (ApprovePurchases) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
	}
}
