using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

/// <summary>
/// In-app purchase listener. Unlock flags are static so other scenes can read them, and each
/// purchase is written out through DataPersistence.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Static so the store connection survives scene reloads and initialization runs only once
	/// while it holds.
	/// </summary>
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

																// Product identifiers for all products capable of being purchased: 
																// "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
																// counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
																// also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

	// General product identifiers for the consumable and non-consumable products.
	// Use these handles in the code to reference which product to purchase. Also use these values 
	// when defining the Product Identifiers on the store.
	private static string kProductIDPirateActors = "pirateActors";
	/// <summary>
	/// These general IDs must match both the AddProduct calls and the comparisons in
	/// ProcessPurchase.
	/// </summary>
	private static string kProductIDMoviePosters = "moviePosters";
	private static string kProductIDGetCash = "getCash";

	// Google Play Store-specific product identifiers.
	private static string kProductNameGooglePlayPirateActors = "com.cytetra.services.purchasing.pirateactors";
	private static string kProductNameGooglePlayMoviePosters = "com.cytetra.services.purchasing.movieposters";
	private static string kProductNameGooglePlayGetCash = "com.cytetra.services.purchasing.getcash";

	/// <summary>
	/// pirateActors and moviePosters record ownership. pirateActorsOn is the player's toggle and
	/// defaults to on.
	/// </summary>
	public static bool pirateActors;
	public static bool pirateActorsOn = true;
	public static bool moviePosters;
	public Button pirateActorsButton;
	public Text pirateActorsButtonText;
	public Button moviePostersButton;
	public Text moviePostersButtonText;
	public AudioSource audioSource;
	private DataPersistence dataPersistence;

	private void Start()
	{
		// If we haven't set up the Unity Purchasing reference
		if (m_StoreController == null)
		{
			// Begin to configure our connection to Purchasing
			InitializePurchasing();
		}

		// Reflects purchases already loaded, so owned items cannot be bought again from this
		// screen.
		if (pirateActors)
		{
			pirateActorsButton.interactable = false;
			pirateActorsButtonText.text = "Already Purchased";
		}
		if (moviePosters)
		{
			moviePostersButton.interactable = false;
			moviePostersButtonText.text = "Already Purchased";
		}
		// Needs an object tagged DataPersistence in the scene; without one, FindGameObjectWithTag
		// returns null and GetComponent throws.
		dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
	}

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

		// Add each product to sell / restore by way of its identifier, associating the
		// product's identifier with its Google Play product identifier.

		// Continue adding the non-consumable product.
		builder.AddProduct(kProductIDPirateActors, ProductType.NonConsumable,
			new IDs { { kProductNameGooglePlayPirateActors, GooglePlay.Name }
			});

		builder.AddProduct(kProductIDMoviePosters, ProductType.NonConsumable,
			new IDs { { kProductNameGooglePlayMoviePosters, GooglePlay.Name }
			});

		// Consumable, so it can be bought repeatedly and each purchase grants cash again.
		builder.AddProduct(kProductIDGetCash, ProductType.Consumable,
			new IDs { { kProductNameGooglePlayGetCash, GooglePlay.Name }
			});

		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
		// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}

	private bool IsInitialized()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	// the following button is onclick
	public void BuyPirateActors()
	{
		BuyProductID(kProductIDPirateActors);
	}
	// the following button is onclick
	public void BuyMoviePosters()
	{
		BuyProductID(kProductIDMoviePosters);
	}
	// the following button is onclick
	public void BuyCash()
	{
		BuyProductID(kProductIDGetCash);
	}

	/// <summary>
	/// Failures are only logged; the player gets no on-screen feedback.
	/// </summary>
	void BuyProductID(string productId)
	{
		try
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
					Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
					// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
					// asynchronously.
					m_StoreController.InitiatePurchase(product);
				}
				// Otherwise ...
				else
				{
					// ... report the product look-up failure situation  
					Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				}
			}
			// Otherwise ...
			else
			{
				// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
				// retrying initiailization.
				Debug.Log("BuyProductID FAIL. Not initialized.");
			}
		}
		catch (Exception e)
		{
			Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
		}
	}

	// Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
	// Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
	public void RestorePurchases()
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized())
		{
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			// Restoring requires a live store connection.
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
			apple.RestoreTransactions((result) => {
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		}
		// Otherwise ...
		else
		{
			// We are not running on an Apple device. No work is necessary to restore purchases.
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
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
	/// After a failure both references stay null, so IsInitialized stays false and Start retries on
	/// the next load.
	/// </summary>
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	/// <summary>
	/// Runs for new purchases and restored ones. Setting the unlock flags again is harmless, but
	/// each cash delivery adds money. Returning Complete tells the store the item was delivered so
	/// it is not sent again.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		if (String.Equals(args.purchasedProduct.definition.id, kProductIDPirateActors, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// The product has been purchased--activate content specific to this product

			pirateActors = true;
			pirateActorsButton.interactable = false;
			pirateActorsButtonText.text = "Already Purchased";
			audioSource.Play();
			dataPersistence.SaveGame();
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDMoviePosters, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// The product has been purchased--activate content specific to this product

			moviePosters = true;
			moviePostersButton.interactable = false;
			moviePostersButtonText.text = "Already Purchased";
			audioSource.Play();
			dataPersistence.SaveGame();
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDGetCash, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// The product has been purchased--activate content specific to this product

			MainScene.money += 10000f;
			audioSource.Play();
			dataPersistence.SaveGame();
		}
		else
		{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, 
		// and when that save is delayed.
		return PurchaseProcessingResult.Complete;
	}


	/// <summary>
	/// Logs the store-specific ID rather than the general one.
	/// </summary>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
			product.definition.storeSpecificId, failureReason));
	}
}
