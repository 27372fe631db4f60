/*
 * Initializes Unity Purchasing on Awake with the standard module and, when the store reports
 * ready, appends every product's platform, localized title and price to the label. Store purchases
 * are mapped through InAppsManager's catalogue to a StoreItem and sent to this class's own
 * PurchaseDone. Store failures, and a disable while a purchase is flagged, go to
 * InAppsManager.OnPurchaseFailed. The store controller and Apple extensions are static, so every
 * instance shares one readiness state.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class InAppsManagerRemover : MonoBehaviour, IStoreListener
{
    public static Action InAppsAreReady;
    public static Action<StoreItem> PurchaseDone;
    public static Action<UnityEngine.Purchasing.PurchaseFailureReason> PurchaseFailed;

    public Text mLabel;

    /// <summary>
    /// Static, so a controller set by one instance's OnInitialized makes IsReady true for all
    /// instances.
    /// </summary>
    private static IStoreController           m_StoreController;          // The Unity Purchasing system.
    private static IAppleExtensions           m_AppleExtensions;

    private InApp[] inApps;
    /// <summary>
    /// Set by BuyProductID and cleared by ProcessPurchase or FinishPurchaseListener; if still set
    /// on disable, the purchase is reported as cancelled.
    /// </summary>
    private bool currentPurchase;

    public bool IsReady
    {
        get { return m_StoreController != null && m_AppleExtensions != null; }
    }

    private void OnDisable()
    {
        FinishPurchaseListener();
    }

    /// <summary>
    /// Reports a flagged purchase once, as UserCancelled with a null product. InAppsManager builds
    /// its failure from its own stored placement and item, not from the product, and the flag is
    /// then cleared.
    /// </summary>
    private void FinishPurchaseListener()
    {
        if(currentPurchase)
        {
            InAppsManager.Instance.OnPurchaseFailed(null, PurchaseFailureReason.UserCancelled);
            currentPurchase = false;
        }
    }

    /// <summary>
    /// without the success or fail, returns with abort (one shot action)
    /// </summary>
    /// <param name="_storeItem"></param>
    public void BuyProduct(StoreItem _storeItem)
    {
        // When not ready, PurchasingUnavailable is converted to the custom reason and raised on
        // InAppsManager.PurchaseFailed, only if that event has a listener.
        if (!IsReady)
        {
            if (InAppsManager.PurchaseFailed != null)
            {
                InAppsManager.PurchaseFailed(InAppsManager.ConvertFailureReason(PurchaseFailureReason.PurchasingUnavailable));
            }
        }
    }

    public void RestorePurchases()
    {
        if (!IsReady)
        {
            return;
        }
    }

    public ProductMetadata GetProductMetadata(StoreItem _storeItem)
    {
        return null;
    }

    public void Awake()
    {
        // The store reports readiness later through OnInitialized, so RestorePurchases here
        // returns at its IsReady check.
        InitializePurchasing();
        RestorePurchases();
    }

    #region Initialization

    private void InitializePurchasing()
    {
        var module = StandardPurchasingModule.Instance();


        // The fake store UI mode is set only when running as an iPhone player.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
        }   
        var builder = ConfigurationBuilder.Instance(module);

        builder.Configure<IGooglePlayConfiguration>().SetPublicKey(Constant.GPS_PUBLIC_KEY);
        UnityPurchasing.Initialize(this, builder);
    }

    #endregion

    #region Purchasing

    private void BuyProductID(string productId)
    {
        if (IsReady)
        {
            // Buy the consumable product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            currentPurchase = true;
            m_StoreController.InitiatePurchase(productId);
        }
    }

    private void ShowPopupSuccessfull(StoreItem storeItem)
    {

    }

    private void ShowPopupFailedPurchase(UnityEngine.Purchasing.PurchaseFailureReason failureReason)
    {

    }


    #endregion


    #region IStoreListener

    /// <summary>
    /// Triggered when attempting to restore purchases
    /// </summary>
    /// <param name="result"></param>
    private void OnRestoreTransactions(bool result)
    {
        Debug.Log("OnRestoreTransactions " + result, this);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {

        m_StoreController = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        try
        {
            DebugListProducts();
        }
        catch (Exception e)
        {
        }

    }

    private void DebugListProducts()
    {
        if (!IsReady)
        {
            return;
        }

        string allProducts = "";

        try
        {
            foreach (Product product in m_StoreController.products.all)
            {
                // Entries are appended with no separator, so each product's text follows the
                // previous one directly.
                mLabel.text += Application.platform + " " + product.metadata.localizedTitle + " " + product.metadata.localizedPriceString;
            }
        }
        catch (Exception e)
        {
            mLabel.text += allProducts;
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        mLabel.text = "Billing failed to initialize! " + error.ToString();
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Cleared first so that a later disable does not also report this purchase as cancelled.
        currentPurchase = false;

        if (PurchaseDone != null)
        {
            // The product is mapped to a StoreItem by InAppsManager.ItemFromProduct, and that item
            // is looked up in InAppsManager's catalogue; the purchase is always returned as
            // Complete.
            InApp inApp = InAppsManager.Instance.GetInappByItemID(InAppsManager.Instance.ItemFromProduct(args.purchasedProduct));
            PurchaseDone(inApp.item);
        }

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, UnityEngine.Purchasing.PurchaseFailureReason failureReason)
    {
        // When a purchase was flagged, InAppsManager receives UserCancelled first, then the
        // store's own reason.
        FinishPurchaseListener();
        InAppsManager.Instance.OnPurchaseFailed(product, failureReason);
    }
    #endregion
}
