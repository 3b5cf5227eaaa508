using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Purchasing.Security;

namespace EVVONEX
{
    // Deriving this class from IStoreListener enables it to receive messages from Unity Purchasing.
    public class IAP_manager : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// These general product ids are what callers pass to BuyProductID and what ProcessPurchase
        /// matches on, so renaming one means changing both places.
        /// </summary>
        public static string kProductIDNonConsumable = "nonconsumable";
        public static string kProductIDConsumable = "consumable";
        public static string kProductIDConsumable_01 = "consumable1";
        public static string kProductIDConsumable_02 = "consumable2";
        public static string kProductIDConsumable_03 = "consumable3";
        public static string kProductIDConsumable_04 = "consumable4";

        /// <summary>
        /// Google Play store-side names, mapped onto the general ids 01 to 04 in
        /// InitializePurchasing; they must match the products set up in the Play console.
        /// </summary>
        private static string kProductNameGooglePlayConsumable_01 = "conquest_item_801"; 
        private static string kProductNameGooglePlayConsumable_02 = "conquest_item_802";
        private static string kProductNameGooglePlayConsumable_03 = "conquest_item_803";
        private static string kProductNameGooglePlayConsumable_04 = "conquest_item_804";

        // Unity IAP objects 
        private static IStoreController m_StoreController;          
        private static IExtensionProvider m_StoreExtensionProvider; 
        public delegate void Callback(bool value);
        static System.Action<bool> funcBuyCallBack;

        /// <summary>
        /// The controller is static and shared by every instance, so once any instance has
        /// initialized, later instances skip setup.
        /// </summary>
        void Start()
        {
            // If we haven't set up the Unity Purchasing reference
            if (m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            }           
        }

        /// <summary>
        /// Called from Start; returns early when a previous OnInitialized already stored both
        /// references.
        /// </summary>
        private void InitializePurchasing()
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
            builder.AddProduct(kProductIDConsumable, ProductType.Consumable);

            // Each pack gets its own Google Play name; the general id stays the key used
            // everywhere else in this class.
            builder.AddProduct(kProductIDConsumable_01, ProductType.Consumable, new IDs() {
                { kProductIDConsumable, AppleAppStore.Name },
                { kProductNameGooglePlayConsumable_01, GooglePlay.Name }
            });

            builder.AddProduct(kProductIDConsumable_02, ProductType.Consumable, new IDs() {
                { kProductIDConsumable, AppleAppStore.Name },
                { kProductNameGooglePlayConsumable_02, GooglePlay.Name }
            });

            builder.AddProduct(kProductIDConsumable_03, ProductType.Consumable, new IDs() {
                { kProductIDConsumable, AppleAppStore.Name },
                { kProductNameGooglePlayConsumable_03, GooglePlay.Name }
            });

            builder.AddProduct(kProductIDConsumable_04, ProductType.Consumable, new IDs() {
                { kProductIDConsumable, AppleAppStore.Name },
                { kProductNameGooglePlayConsumable_04, GooglePlay.Name }
            });

            builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);

            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
            // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }

        /// <summary>
        /// Both references are assigned together in OnInitialized, so this is false until that
        /// callback has run.
        /// </summary>
        private static bool IsInitialized()
        {
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        /// <summary>
        /// A started purchase tells a how it ends, through ProcessPurchase or OnPurchaseFailed.
        /// When none can start, onPurchased is raised at once with false; it is invoked directly,
        /// so at least one handler must be subscribed before calling this, or the call throws.
        /// </summary>
        public static void BuyProductID2(string productId, Callback a )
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
                    // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                    // asynchronously.
                    funcBuyCallBack = new System.Action<bool>(a);
                    m_StoreController.InitiatePurchase(product);
                    return;
                }
            }
            
            // Reached only when no purchase was started.
            onPurchased(false);
        }

        public static event Callback onPurchased;
        /// <summary>
        /// Does nothing, and raises no callback, when purchasing isn't initialized or the id is
        /// unknown or unavailable.
        /// </summary>
        public static void BuyProductID(string productId)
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
                    // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                    // asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
            }
        }

        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
        public void RestorePurchases()
        {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized())
            {
                // ... stop restoring.
                return;
            }

            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                // ... begin restoring purchases

                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
                // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
                apple.RestoreTransactions((result) => {
                    // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                    // no purchases are available to be restored.
                });
            }
        }

        //  
        // --- IStoreListener
        //
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // Purchasing has succeeded initializing. Collect our Purchasing references.

            // Overall Purchasing system, configured with products for this application.
            m_StoreController = controller;
            // Store specific subsystem, for accessing device-specific store features.
            m_StoreExtensionProvider = extensions;
        }

        /// <summary>
        /// Returns an empty string before initialization. After that, id must be a configured
        /// product id, because WithID returns null for anything else.
        /// </summary>
        public static string GeLocalPrice(string id)
        {
            string localPice;
            if (m_StoreController != null)
            {
                localPice = m_StoreController.products.WithID(id).metadata.localizedPriceString;
            }
            else
            {
                localPice = string.Empty;
            }

            return localPice;
        }

        /// <summary>
        /// Failure leaves both references null, so IsInitialized stays false and every buy call
        /// becomes a no-op.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // Purchasing set-up has not succeeded.
        }

        /// <summary>
        /// Grants items only when the receipt validates, but always returns Complete. An invalid
        /// receipt is therefore finished without a grant and is not redelivered at the next launch.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // A product has been purchased by this user.
            bool validPurchase = true;

            // Prepare the validator with the secrets we prepared in the Editor
            // obfuscation window.
            var validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
                AppleTangle.Data(), Application.identifier);

            // Only IAPSecurityException is treated as an invalid receipt; any other exception
            // propagates out of ProcessPurchase.
            try
            {
                // On Google Play, result has a single product ID.
                // On Apple stores, receipts contain multiple products.
                var result = validator.Validate(args.purchasedProduct.receipt);
                foreach (IPurchaseReceipt productReceipt in result)
                {
                    var google = productReceipt as GooglePlayReceipt;
                    if (null != google)
                    {

                    }
                }
            }
            catch (IAPSecurityException)
            {
                // Skips the item grant below; the purchase is still reported as Complete.
                validPurchase = false;
            }

            // Ordinal comparison against the general ids. kProductIDConsumable and
            // kProductIDNonConsumable grant nothing here.
            if (validPurchase)
            {
                if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
                {
                    // Do nothing
                }
                else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
                {
                    // Do nothing
                }
                else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_01, StringComparison.Ordinal))
                {
                    // The item number matches the suffix of the pack's Google Play name, so pack
                    // 01 is conquest_item_801 and grants 801.
                    ItemManager.ItemUse(801);
                }
                else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_02, StringComparison.Ordinal))
                {
                    ItemManager.ItemUse(802);
                }
                else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_03, StringComparison.Ordinal))
                {
                    ItemManager.ItemUse(803);
                }
                else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_04, StringComparison.Ordinal))
                {
                    ItemManager.ItemUse(804);
                }
            }            
            if (funcBuyCallBack != null)
                funcBuyCallBack(validPurchase);
            funcBuyCallBack = null;

            // Return a flag indicating whether this product has completely been received, or if the application needs 
            // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
            // saving purchased products to the cloud, and when that save is delayed. 
            return PurchaseProcessingResult.Complete;
        }

        /// <summary>
        /// Only the callback of a purchase BuyProductID2 started hears of the failure; onPurchased
        /// is not raised here.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
            // this reason with the user to guide their troubleshooting actions.
            if (funcBuyCallBack != null)
                funcBuyCallBack(false);
            funcBuyCallBack = null;
        }
    }
}
