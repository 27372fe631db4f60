/*
 * Listens for failed in-app purchases and shows a pop-up explaining why. Awake subscribes to the
 * static InAppsManager.PurchaseFailed event and OnDestroy removes the handler. Each failure fills
 * the labels through Setup and then asks the navigation manager to show this pop-up. Setup maps
 * the failure reason to a localized message, and the title is always the general error text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;

// Token: 0x02000281 RID: 641
public class UIPurchaseFailed : NavPopUp
{
    // A failed purchase shows this pop-up with its reason, wherever the purchase started.
    protected override void Awake()
    {
        base.Awake();
        // Subscribing in Awake means failures reach the pop-up even while it is hidden, once Awake
        // has run.
        InAppsManager.PurchaseFailed += this.OnPurchaseFailed;
    }

    private void OnDestroy()
    {
        // Without this removal, the static event would keep a reference to the destroyed component
        // and keep calling into it.
        InAppsManager.PurchaseFailed -= this.OnPurchaseFailed;
    }

    private void OnPurchaseFailed(PurchaseFailureReasonCustom failureReason)
    {
        // The labels are filled before the show request, so the pop-up opens already showing the
        // reason.
        this.Setup(failureReason);
        UINavigationManager.Instance.ShowPopUp(this);
    }

    // Token: 0x060013CB RID: 5067
    public void Setup(PurchaseFailureReasonCustom failureReason)
    {
        // A reason not listed below leaves the message empty, while the title is still set.
        string text = string.Empty;
        switch (failureReason)
        {
            case PurchaseFailureReasonCustom.PurchasingUnavailable:
            // Both store-unavailable reasons share one message.
            case PurchaseFailureReasonCustom.PurchasingNotInitiated:
                text = LocalizationManager.GetTranslation("str_iap_store_error_text_PurchasingUnavailable");
                break;
            case PurchaseFailureReasonCustom.ExistingPurchasePending:
                text = LocalizationManager.GetTranslation("str_iap_store_error_text_ExistingPurchasePending");
                break;
            case PurchaseFailureReasonCustom.ProductUnavailable:
                text = LocalizationManager.GetTranslation("str_iap_store_error_text_ProductUnavailable");
                break;
            case PurchaseFailureReasonCustom.SignatureInvalid:
                text = LocalizationManager.GetTranslation("str_iap_store_error_text_SignatureInvalid");
                break;
            case PurchaseFailureReasonCustom.UserCancelled:
                text = LocalizationManager.GetTranslation("str_iap_store_error_text_UserCancelled");
                break;
            case PurchaseFailureReasonCustom.PaymentDeclined:
                text = LocalizationManager.GetTranslation("str_iap_store_error_text_PaymentDeclined");
                break;
            case PurchaseFailureReasonCustom.DuplicateTransaction:
                text = LocalizationManager.GetTranslation("str_iap_store_error_text_DuplicateTransaction");
                break;
            case PurchaseFailureReasonCustom.Unknown:
                // Unknown falls back to the generic purchase-failed message.
                text = LocalizationManager.GetTranslation("str_iap_store_error_text_PurchaseFailed");
                break;
            case PurchaseFailureReasonCustom.ConnectionError:
                text = LocalizationManager.GetTranslation("str_iap_store_error_text_connectionFailed");
                break;
        }
        // The message is written on every call, so an earlier failure's text never stays behind.
        this.lbFailReasonText.text = text;
        this.lbTitle.text = LocalizationManager.GetTranslation("str_general_error");
    }

    // Token: 0x04001047 RID: 4167
    public TextMeshProUGUI lbTitle;

    // Token: 0x04001048 RID: 4168
    public TextMeshProUGUI lbFailReasonText;

    // Token: 0x04001049 RID: 4169
    private static readonly string purchaseUnavailableKey = "str_iap_store_error_text_PurchasingUnavailable";

    // Token: 0x0400104A RID: 4170
    private static readonly string existingPurchasePendingKey = "str_iap_store_error_text_ExistingPurchasePending";

    // Token: 0x0400104B RID: 4171
    private static readonly string productUnavailableKey = "str_iap_store_error_text_ProductUnavailable";

    // Token: 0x0400104C RID: 4172
    private static readonly string signatureInvalidKey = "str_iap_store_error_text_SignatureInvalid";

    // Token: 0x0400104D RID: 4173
    private static readonly string userCancelledKey = "str_iap_store_error_text_UserCancelled";

    // Token: 0x0400104E RID: 4174
    private static readonly string paymentDeclinedKey = "str_iap_store_error_text_PaymentDeclined";

    // Token: 0x0400104F RID: 4175
    private static readonly string duplicateTransactionKey = "str_iap_store_error_text_DuplicateTransaction";

    // Token: 0x04001050 RID: 4176
    private static readonly string defaultPurchaseFailedKey = "str_iap_store_error_text_PurchaseFailed";

    // Token: 0x04001051 RID: 4177
    private static readonly string connectionFailedKey = "str_iap_store_error_text_connectionFailed";
}
