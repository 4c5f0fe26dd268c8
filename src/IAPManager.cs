using UnityEngine;
using UnityEngine.Purchasing;

// Deriving the Store class from IStoreListener enables the class to receive Unity IAP 
// lifecycle notifications.
//
// Events described in the IStoreListener class can be leveraged to determine when products 
// have been purchased, when purchasing fails, and when the application's initialization state
// changes.
public class IAPManager : MonoBehaviour, IStoreListener
{
	// Keep the Store singleton.
	private static IAPManager _instance;
	/// <summary>
	/// Lazy lookup; returns null when no IAPManager is in the scene.
	/// </summary>
	public static IAPManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<IAPManager>();
			}
			return _instance;
		}
	}
	/// <summary>
	/// Static, so the store connection is shared by every instance and outlives any one component.
	/// </summary>
	static IStoreController m_StoreController;          // The Unity Purchasing system.
	static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	// IDs.  
	public static string product_100 = "money_100";
	public static string product_200 = "money_200";
	public static string product_500 = "money_500";
	public static string product_1000 = "money_1000";
	public static string product_2000 = "money_2000";

	private bool initialized = false;


	/// <summary>
	/// The instance that Instance resolves to survives scene loads and is the only one that
	/// initializes purchasing. Any other copy is destroyed before reaching InitializePurchasing.
	/// </summary>
	void Start()
	{
		if (Instance == this)
		{
			DontDestroyOnLoad(gameObject);
			initialized = true;
		}
		else
		{
			if (Instance != null && initialized == false)
			{
				Destroy(gameObject);
			}
			return;
		}

		if (m_StoreController == null)
		{
			// Begin to configure our connection to Purchasing
			InitializePurchasing();
		}
	}

	/// <summary>
	/// These IDs must match the products configured in the store. All are consumable, so each can
	/// be bought repeatedly.
	/// </summary>
	public void InitializePurchasing()
	{
		// If we have already connected to Purchasing ...
		if (IsInitialized())
		{
			// ... we are done here.
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// Add a product to sell / restore by way of its identifier, associating the general identifier
		// with its store-specific identifiers.
		builder.AddProduct(product_100, ProductType.Consumable);
		builder.AddProduct(product_200, ProductType.Consumable);
		builder.AddProduct(product_500, ProductType.Consumable);
		builder.AddProduct(product_1000, ProductType.Consumable);
		builder.AddProduct(product_2000, ProductType.Consumable);

		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
		// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}

	private bool IsInitialized()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	/// <summary>
	/// Maps 1–5 to the five money products. Any other id logs an error and buys nothing.
	/// </summary>
	public void BuyConsumable(int id)
	{
		// Buy the consumable product using its general identifier. Expect a response either 
		// through ProcessPurchase or OnPurchaseFailed asynchronously.
		switch (id)
		{
			case 1:
				BuyProductID(product_100);
				break;
			case 2:
				BuyProductID(product_200);
				break;
			case 3:
				BuyProductID(product_500);
				break;
			case 4:
				BuyProductID(product_1000);
				break;
			case 5:
				BuyProductID(product_2000);
				break;
			default:
				Debug.LogError("completed");
                break;

        }
	}

	void BuyProductID(string productId)
	{
		// If Purchasing has been initialized ...
		if (IsInitialized())
		{
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = m_StoreController.products.WithID(productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				// The result arrives later through ProcessPurchase or OnPurchaseFailed. Nothing is
				// credited here.
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
				m_StoreController.InitiatePurchase(product);
			}
			// Otherwise ...
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}


	//  
	// --- IStoreListener
	//

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		Debug.Log("OnInitialized: PASS");

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}


	/// <summary>
	/// After a failure the controller stays null, so every BuyProductID logs "Not initialized"
	/// until InitializePurchasing succeeds.
	/// </summary>
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}


	/// <summary>
	/// Credits hard currency equal to the product's number (money_500 gives 500) and sets
	/// PlayerPayed to 1. An unmatched ID credits nothing but is still returned as Complete, so the
	/// store will not deliver it again. Crediting happens before the return, so a failure during it
	/// would lose the grant.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		// A consumable product has been purchased by this user.
		if (string.Equals(args.purchasedProduct.definition.id, product_100, System.StringComparison.Ordinal))
		{
			Debug.Log("100$");
			PlayerDataHandler.AddPlayerSomeHard(100);
            PlayerPrefs.SetInt("PlayerPayed",1);
        }
		if (string.Equals(args.purchasedProduct.definition.id, product_200, System.StringComparison.Ordinal))
		{
			Debug.Log("200$");
			PlayerDataHandler.AddPlayerSomeHard(200);
            PlayerPrefs.SetInt("PlayerPayed",1);
        }

		if (string.Equals(args.purchasedProduct.definition.id, product_500, System.StringComparison.Ordinal))
		{
			Debug.Log("500$");
			PlayerDataHandler.AddPlayerSomeHard(500);
            PlayerPrefs.SetInt("PlayerPayed",1);
        }
		if (string.Equals(args.purchasedProduct.definition.id, product_1000, System.StringComparison.Ordinal))
		{
			Debug.Log("1000$");
			PlayerDataHandler.AddPlayerSomeHard(1000);
            PlayerPrefs.SetInt("PlayerPayed",1);
        }
		if (string.Equals(args.purchasedProduct.definition.id, product_2000, System.StringComparison.Ordinal))
		{
			Debug.Log("2000$");
			PlayerDataHandler.AddPlayerSomeHard(2000);
            PlayerPrefs.SetInt("PlayerPayed",1);
        }
		MapUI.Instance.UpdateGoldAndHardValues();
		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}


	/// <summary>
	/// Only logs; currency and PlayerPayed are left untouched.
	/// </summary>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
