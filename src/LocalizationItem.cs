/*
 * Keeps a legacy Text and/or TextMeshProUGUI label showing the string for key. Enabling refreshes
 * the label, then subscribes UpdateText to LocalizationManager.OnLocalized so each SetLanguage
 * rewrites it. Disabling unsubscribes. Reset fills both fields from components on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Localization Item.
/// Representation of a localization text.
/// It will update the text automatically when <see cref="LocalizationManager.OnLocalized"/> event is fired.
/// </summary>
public class LocalizationItem : MonoBehaviour
{
    public Text text;
    public TextMeshProUGUI textMeshProUGUI;
    public string[] tags;
    public string key;

    private void OnEnable()
    {
        // Refreshing before subscribing shows the current language even if it was set while this
        // object was disabled.
        UpdateText();
        LocalizationManager.OnLocalized += UpdateText;
    }

    private void OnDisable()
    {
        LocalizationManager.OnLocalized -= UpdateText;
    }

    void Reset()
    {
        text = GetComponent<Text>();
        textMeshProUGUI = GetComponent<TextMeshProUGUI>();
    }

    public void UpdateText()
    {
        // Each label is skipped while no manager instance exists.
        if(text != null && LocalizationManager.HasInstance)
        {
            text.text = LocalizationManager.Instance.GetLocalizedText(key);
        }
        if (textMeshProUGUI != null && LocalizationManager.HasInstance)
        {
            textMeshProUGUI.text = LocalizationManager.Instance.GetLocalizedText(key);
        }
    }

    void OnLocalized()
    {
        UpdateText();
    }
}
