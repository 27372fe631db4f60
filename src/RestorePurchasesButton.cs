using Common;
using WELDALOR;
using Firebase.Crashlytics;
using I2.Loc;
using Stores;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RestorePurchasesButton : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI restorePurchaseText;
    [SerializeField] private Button restorePurchaseButton;
    /// <summary>
    /// Localization keys for the normal and checking labels.
    /// </summary>
    private static readonly string restorePurchaseKey = "PENDING_PURCHASE";
    private static readonly string restoreLoadingKey = "CHECKING_PURCHASE";
    private bool isLoading;
        
    /// <summary>
    /// Does nothing in this class.
    /// </summary>
    public void ToggleRestorePurchaseButton()
    {
    }
}
