/*
 * Drives Unity IAP for two products and routes store results into virtual hooks that a subclass
 * overrides. The controller and extension provider are static, so once OnInitialized stores them
 * every instance shares one store connection. A purchase runs Purchase, which calls WaitShow, then
 * BuyProductID and InitiatePurchase; the store later answers through ProcessPurchase, which
 * dispatches by product type to SuccessCONSUMABLE or SuccessNONConsumable and then WaitHide, or
 * through OnPurchaseFailed. Each purchase failure path here goes through FinalResultProblem, which
 * calls WaitHide, keeping the show and hide hooks paired.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IapBase : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so a second IapBase instance sees the connection set up by the first; null until
    /// OnInitialized runs.
    /// </summary>
    static IStoreController iStoreController;
    static IExtensionProvider iExtensionProvider;

    // This is the definition, see individual products for respective functions.
    //
    public IapBase()
    {
        // constructor
    }
    protected virtual void SuccessNONConsumable(string pid)
    {
        Debug.Log("In your derive you must write the processing to actually pay-out for " + pid);
    }
    protected virtual void SuccessCONSUMABLE(string pid)
    {
        Debug.Log("In your derive you must write the processing to actually give the " + pid);
    }
    protected virtual void WaitShow()
    {
        Debug.Log("In your derive you must display an 'iap waiting' panel");
    }
    protected virtual void WaitHide()
    {
        Debug.Log("In your derive you must hide the 'iap waiting' panel");
    }
    /// <summary>
    /// Shared exit for failed purchases so the subclass's wait panel hook gets hidden.
    /// </summary>
    void FinalResultProblem()
    {
        Debug.Log("IAP    FinalResultProblem in IapBase .......");
       
        WaitHide();
    }

    void Start()
    {

        // Initialization finishes later in OnInitialized, so on a first start RestorePurchases
        // below normally finds IsInitialized false and only logs.
        if (iStoreController == null)
        {
            InitializePurchasing();
        }

        // and for apple finally .... try to restore (no need for GoogleAndroid!)
		RestorePurchases();
    }
    public void InitializePurchasing()
    {

        if (IsInitialized()) { Debug.Log("Couldn't initialize purchasing as IsInitialized failed."); return; }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Registered through the _extensions.Add helper below, which maps each id to the same
        // Apple store id.
        builder.Add(ProductType.Consumable, "pbnkidscoffee");
        builder.Add(ProductType.NonConsumable, "pbnkidsfullgame");

        // Asynchronous: the result arrives at OnInitialized or OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);

    }
    bool IsInitialized()
    {
        return iStoreController != null && iExtensionProvider != null;
    }
    void tragicCommsFailuePIDS(string error)
    {
        Debug.Log("productListRequestFailedEvent: " + error);
    }

    /// <summary>
    /// True when any product holds a receipt whose store-specific id, upper-cased, is
    /// PBNKIDSFULLGAME, so the lowercase id registered above also matches. Call only after
    /// OnInitialized, as iStoreController is dereferenced directly.
    /// </summary>
    public bool check_restore_fullgame_purchase_android()
    {
        bool gotpremiumyes = false;
        foreach (Product thisp in iStoreController.products.all)
        {
            if (thisp.hasReceipt)
            {
                string anid =  ((string)(thisp.definition.storeSpecificId)).ToString().ToUpper();

                if (anid.Equals("PBNKIDSFULLGAME"))
                {
                    Debug.Log("success in receipt check");
                    gotpremiumyes = true;
                }
            }
        }
        return gotpremiumyes;
    }

    /// <summary>
    /// Requests an Apple restore but does not wait for its callback; the receipt scan that follows
    /// sees only receipts the controller already holds.
    /// </summary>
    public bool check_restore_fullgame_purchase_apple()
    {
        bool gotpremiumyes = false;
        IAppleExtensions a;
        a = iExtensionProvider.GetExtension<IAppleExtensions>();
        a.RestoreTransactions(result =>
        {
            Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
        });
        foreach (Product thisp in iStoreController.products.all)
        {
            if (thisp.hasReceipt)
            {
                string anid = ((string)(thisp.definition.storeSpecificId)).ToString().ToUpper();

                if (anid.Equals("PBNKIDSFULLGAME"))
                {
                    Debug.Log("success in receipt check");
                    gotpremiumyes = true;
                }
            }
        }
        return gotpremiumyes;
    }

    /// <summary>
    /// Diagnostic: requests an Apple restore and logs each product's receipt flag.
    /// </summary>
    public void test_restore()
    {
        Debug.Log("testing restore...");
        IAppleExtensions a;
        a = iExtensionProvider.GetExtension<IAppleExtensions>();
        a.RestoreTransactions(result =>
        {
            Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
        });
        foreach (Product thisp in iStoreController.products.all)
        {
            Debug.Log("receipt: " + thisp.hasReceipt + " for product: " + thisp.definition.storeSpecificId);
        }


    }
    public void RestorePurchases()
    {
        if (!IsInitialized()) { Debug.Log("RestorePurchases fail, not initialized. Try later?"); return; }

        // Restore is only requested on iOS and macOS players; elsewhere the method does nothing
        // past the initialization check.
        if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.OSXPlayer))
        {
            Debug.Log("Since this is an Apple device, restoring purchases explicitly...");
            IAppleExtensions a;
            a = iExtensionProvider.GetExtension<IAppleExtensions>();
            a.RestoreTransactions(result =>
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
    }
    public void Purchase(string code)
    {
        Debug.Log("IAP    Purchase " + code);
        WaitShow();

        // Exceptions from BuyProductID are caught so the wait hook shown above is still hidden.
        try
        {
            BuyProductID(code);
        }
        catch (Exception ee)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + ee);

            FinalResultProblem();
        }

    }
    // You need the actual SPECIFIC code from the product definition made in xcode, etc.
    void BuyProductID(string productId)
    {
        // Each guard ends in FinalResultProblem so the WaitShow from Purchase is matched.
        if (!IsInitialized())
        {
            Debug.Log("BuyProductID fail, not initialized " + productId);
            FinalResultProblem();
            return;
        }

        // If the look up found a product for this device's store and that product is ready to be sold ... 
        Product product = iStoreController.products.WithID(productId);
        if (product == null)
        {
            Debug.Log("BuyProductID: fail, not found " + productId);

            FinalResultProblem();
            return;
        }
        if (!product.availableToPurchase)
        {
            Debug.Log("BuyProductID: fail, not available for purchase (on this platform?) " + productId);
            FinalResultProblem();
            return;
        }


        Debug.Log("Purchasing product async, thanks Unity... " + product.definition.id);
        // Asynchronous; the outcome arrives at ProcessPurchase or OnPurchaseFailed.
        iStoreController.InitiatePurchase(product);

    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        // Stored statically, which makes IsInitialized true for every instance.
        iStoreController = controller;
        iExtensionProvider = extensions;
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Product product = args.purchasedProduct;

        Debug.Log("calledback from store to ProcessPurchase! --> " + product.definition.id);

        // The subclass hooks run before Complete is returned. Restored transactions also arrive
        // here, which is how a restore can reach SuccessNONConsumable.
        PurchaseSUCCESSFUL(product);

        // We return Complete, informing IAP that the processing on our side is done and the transaction can be closed.
        return PurchaseProcessingResult.Complete;
    }
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        string str = product.definition.id;

        Debug.Log("FAILED buying ... " + str);

        Debug.Log("FAILED buying ... error is " + failureReason);

        FinalResultProblem();
    }
    void PurchaseSUCCESSFUL(Product pp)
    {
        Debug.Log("PurchaseSUCCESSFUL ....");
        // A consumable product is one that can be purchased multiple times.

        if (pp.definition.type == ProductType.Consumable)
        {
            Debug.Log("actual PurchaseSUCCESSFUL, consumable, routing " + pp.definition.id);

            SuccessCONSUMABLE(pp.definition.id);

            WaitHide();

        }
        else if (pp.definition.type == ProductType.NonConsumable)
        {
            Debug.Log("actual PurchaseSUCCESSFUL, NONconsumable, routing " + pp.definition.id);
            SuccessNONConsumable(pp.definition.id);

            WaitHide();
        }
        else
        {
            // Any other product type, such as Subscription, is handled as a failure.
            Debug.Log("Disaster?  " + pp.definition.id);
            FinalResultProblem();
        }
    }
}

public static class _extensions
{
    /// <summary>
    /// Registers the product with an IDs map whose only entry maps code to itself for
    /// AppleAppStore.
    /// </summary>
    public static void Add(this ConfigurationBuilder cb, ProductType t, string code)
    {
        IDs ids = new IDs();
        ids.Add(code, new string[] { "AppleAppStore" });
        cb.AddProduct(code, t, ids);
    }
}
