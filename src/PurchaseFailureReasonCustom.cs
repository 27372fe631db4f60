using System.Runtime.InteropServices;//HandleRef
/// <summary>
/// Reason for purchase failure.
/// </summary>
public enum PurchaseFailureReasonCustom
{
    /// <summary>
    /// Purchasing has been disabled by the user.
    /// </summary>
    PurchasingUnavailable,

    /// <summary>
    /// An existing purchase operation is pending.
    /// </summary>
    ExistingPurchasePending,

    /// <summary>
    /// The product is unavailable in the store catalogue.
    /// </summary>
    ProductUnavailable,

    /// <summary>
    /// The signature is invalid.
    /// </summary>
    SignatureInvalid,

    /// <summary>
    /// The user cancelled the purchase flow.
    /// </summary>
    UserCancelled,

    /// <summary>
    /// The purchase failed during processing.
    /// </summary> 
    PaymentDeclined,

    /// <summary>
    /// The transaction has already been completed successfully.
    /// </summary> 
    DuplicateTransaction,

    /// <summary>
    /// The reason is unknown.
    /// </summary>
    Unknown,

    /// <summary>
    /// some connection error has occurred
    /// </summary>
    ConnectionError,

    /// <summary>
    /// The store was not initialized yet.
    /// </summary>
    PurchasingNotInitiated
}
