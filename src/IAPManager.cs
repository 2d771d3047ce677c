using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// Singleton store listener that registers the pack products with Unity IAP and records completed
/// purchases on GameControl.control.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{

    /// <summary>
    /// Set by the first IAPManager to run Awake; later instances destroy their own GameObject, so
    /// this always points at the survivor.
    /// </summary>
    public static IAPManager iapManager;

    /// <summary>
    /// Static, so the store references outlive any one instance and a later instance's Start skips
    /// re-initialising.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    private ConfigurationBuilder builder;

    /// <summary>
    /// Mutable on purpose: Awake swaps in the Apple ids, and this must happen before
    /// InitializePurchasing registers them, because ProcessPurchase compares against whatever value
    /// is current.
    /// </summary>
    public static string PRODUCT_PACK2 = "game_pack2";
    public static string PRODUCT_PACK3 = "game_pack3";
    public static string PRODUCT_PACK4 = "game_pack4";
    public static string PRODUCT_PACK5 = "game_pack5";
    public static string PRODUCT_PACK6 = "game_pack6";
    public static string PRODUCT_PACK7 = "game_pack7";
    public static string PRODUCT_PACK8 = "game_pack8";
    public static string PRODUCT_PACK9 = "game_pack9";

    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    private void Awake()
    {

        // On Apple platforms, use the Apple product identifiers.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            // This rewrite runs on every instance's Awake, including a duplicate that is about to
            // be destroyed; it always writes the same values.
            PRODUCT_PACK2 = "gamePack2";
            PRODUCT_PACK3 = "gamePack3";
            PRODUCT_PACK4 = "gamePack4";
            PRODUCT_PACK5 = "gamePack5";
            PRODUCT_PACK6 = "gamePack6";
            PRODUCT_PACK7 = "gamePack7";
            PRODUCT_PACK8 = "gamePack8";
            PRODUCT_PACK9 = "gamePack9";
        }

        // The first instance persists across scene loads so purchase callbacks still have a
        // listener after the scene changes.
        if (iapManager == null)
        {
            DontDestroyOnLoad(gameObject);
            iapManager = this;

        }
        else if (iapManager != this)
        {
            Destroy(gameObject);
        }

    }

    void Start()
    {


        // Initialise only once per process; m_StoreController stays set from an earlier instance's
        // OnInitialized.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }

    }



    // IAP ENTRY------

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add all of the product to builder by the product type, for example, there are three types "ProductType.Consumable"," ProductType.Subscription" and " ProductType.NonConsumable"

        builder.AddProduct(PRODUCT_PACK2, ProductType.NonConsumable);
        // Ids must match the store's product ids exactly, since ProcessPurchase uses ordinal,
        // case-sensitive comparison.
        builder.AddProduct(PRODUCT_PACK3, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_PACK4, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_PACK5, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_PACK6, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_PACK7, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_PACK8, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_PACK9, ProductType.NonConsumable);




        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    // The entry of IAP initialized process: CHECK 
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }



    /// <summary>
    /// Public wrappers so UI buttons can start a purchase without knowing the platform-specific id.
    /// </summary>
    public void BuyPack2()
    {
        BuyProductID(PRODUCT_PACK2);
    }
    public void BuyPack3()
    {
        BuyProductID(PRODUCT_PACK3);
    }
    public void BuyPack4()
    {
        BuyProductID(PRODUCT_PACK4);
    }
    public void BuyPack5()
    {
        BuyProductID(PRODUCT_PACK5);
    }
    public void BuyPack6()
    {
        BuyProductID(PRODUCT_PACK6);
    }
    public void BuyPack7()
    {
        BuyProductID(PRODUCT_PACK7);
    }
    public void BuyPack8()
    {
        BuyProductID(PRODUCT_PACK8);
    }
    public void BuyPack9()
    {
        BuyProductID(PRODUCT_PACK9);
    }

    /// <summary>
    /// Buy the product by ID. Entry of buy process
    /// </summary>
    /// <param name="productId"> Id of the product. ex: "com.unity3d.removead"</param>
    private void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
            if (m_StoreController.products.WithID(productId) != null && m_StoreController.products.WithID(productId).availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", m_StoreController.products.WithID(productId).definition.id));
                // Buy the product, expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(m_StoreController.products.WithID(productId));
            }
            else
            {
                // The caller gets no result back; an unknown or unavailable product only produces
                // this log line.
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }




    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initiailization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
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
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                // Saves whatever the result is; each restored product arrives separately through
                // ProcessPurchase, which also saves.
                GameControl.control.Save();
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

    //
    // Start IAP Wrapper Callbacks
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
    /// Leaves the store references null, so BuyProductID and RestorePurchases keep reporting "Not
    /// initialized" until InitializePurchasing succeeds on a later call.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    // IAP OK
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A pack has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_PACK2, StringComparison.Ordinal)) {
            Debug.Log (string.Format ("Pack 2 Purchased", args.purchasedProduct.definition.id));

            // Pack 7 grants packs 2–6, so owning all of 2–6 also grants pack 7. For example,
            // owning 3, 4, 5 and 6 and then buying 2 sets Pack7Purchased.
            GameControl.control.Pack2Purchased = true;
            if (GameControl.control.Pack3Purchased && GameControl.control.Pack4Purchased && GameControl.control.Pack5Purchased && GameControl.control.Pack6Purchased) {
                GameControl.control.Pack7Purchased = true;
            }
            GameControl.control.Save ();


        } else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_PACK3, StringComparison.Ordinal)) {
            Debug.Log (string.Format ("Pack 3 Purchased", args.purchasedProduct.definition.id));

            // Same pack-7 check as the pack 2 branch, with pack 3 as the one just bought.
            GameControl.control.Pack3Purchased = true;
            if (GameControl.control.Pack2Purchased && GameControl.control.Pack4Purchased && GameControl.control.Pack5Purchased && GameControl.control.Pack6Purchased) {
                GameControl.control.Pack7Purchased = true;
            }
            GameControl.control.Save ();


        }

        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_PACK4, StringComparison.Ordinal)) {
            Debug.Log (string.Format ("Pack 4 Purchased", args.purchasedProduct.definition.id));

            GameControl.control.Pack4Purchased = true;
            GameControl.control.Save ();


        }

        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_PACK5, StringComparison.Ordinal)) {
            Debug.Log (string.Format ("Pack 5 Purchased", args.purchasedProduct.definition.id));

            GameControl.control.Pack5Purchased = true;
            GameControl.control.Save ();


        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_PACK6, StringComparison.Ordinal)) {
            Debug.Log (string.Format ("Pack 6 Purchased", args.purchasedProduct.definition.id));

            GameControl.control.Pack6Purchased = true;
            GameControl.control.Save ();


        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_PACK7, StringComparison.Ordinal)) {
            Debug.Log (string.Format ("Pack 7 Purchased", args.purchasedProduct.definition.id));

            // Pack 7 sets the flags for packs 2–6 as well as its own; packs 8 and 9 are untouched.
            GameControl.control.Pack2Purchased = true; //automatically means other packs
            GameControl.control.Pack3Purchased = true;
            GameControl.control.Pack4Purchased = true;
            GameControl.control.Pack5Purchased = true;
            GameControl.control.Pack6Purchased = true;
            GameControl.control.Pack7Purchased = true;
            GameControl.control.Save ();


        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_PACK9, StringComparison.Ordinal)) {
            Debug.Log (string.Format ("Pack 9 Purchased", args.purchasedProduct.definition.id));

            // Pack 9 is independent of the pack 2–7 group.
            GameControl.control.Pack9Purchased = true;
            GameControl.control.Save ();


        }



        // Or ... an unknown product has been purchased by this user.
        else {
            // Unrecognised products still fall through to Complete, so the store will not
            // redeliver them on the next launch.
            Debug.Log (string.Format ("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch.
        return PurchaseProcessingResult.Complete;
    }



    /// <summary>
    /// Logs only; no purchase flag changes, and the game state is not saved.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }


}
