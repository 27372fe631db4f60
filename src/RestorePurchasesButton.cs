/*
 * Runs a purchase restore from a button. The button shows a checking label and stays locked until
 * the store reports back, then both are restored whatever the result.
 */
using WELDALOR;
using Firebase.Crashlytics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RestorePurchasesButton : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI restorePurchaseText;
    [SerializeField] private Button restorePurchaseButton;
    /// <summary>
    /// Localization keys for the idle label and the checking label.
    /// </summary>
    private static readonly string restorePurchaseKey = "PENDING_PURCHASE";
    private static readonly string restoreLoadingKey = "CHECKING_PURCHASE";
    private bool isLoading;
        
    /// <summary>
    /// Asks the store to restore the purchases; the button shows the checking label until the store answers.
    /// </summary>
    public void ToggleRestorePurchaseButton()
    {
        // Taps during a restore are ignored, so the handler is added only once per request.
        if (isLoading)
            return;
        isLoading = true;
        restorePurchaseText.text = LocalizationManager.GetTranslation(restoreLoadingKey);
        restorePurchaseButton.interactable = false;
        // Subscribed before the request, so even an immediate answer reaches the handler.
        InAppsManager.RestorePurchaseDone += OnRestorePurchaseDone;
        InAppsManager.Instance.RestorePurchases();
    }

    private void OnRestorePurchaseDone(bool result)
    {
        // Unsubscribes at once, so later restore results do not reset this button.
        InAppsManager.RestorePurchaseDone -= OnRestorePurchaseDone;
        isLoading = false;
        restorePurchaseText.text = LocalizationManager.GetTranslation(restorePurchaseKey);
        restorePurchaseButton.interactable = true;
    }
}
