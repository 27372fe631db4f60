/*
 * Reusable confirmation pop-up. Before showing it, the caller fills the public fields with a
 * content key, the two option choices and the callbacks. ConfigurePopUp turns these into localized
 * texts and sets the close button's visibility before the base setup runs. Each click handler logs
 * its button and then runs the matching callback, if one was set.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIGenericPopup : NavPopUp
{
    [Header("Configuration Params")]
    public GameObject btnClose;
    public GameObject btnBadOption;
    public GameObject btnGoodOption;
    public TextMeshProUGUI txtContent;
    public TextMeshProUGUI txtGoodOption;
    public TextMeshProUGUI txtBadOption;
    [HideInInspector]
    public string contentTextKey;
    [HideInInspector]
    public bool uniqueOption;
    /// <summary>
    /// When true, the bad option's text is left untouched; this class does not hide that button.
    /// </summary>
    [HideInInspector]
    public bool showCloseButton;
    [HideInInspector]
    public Action onClickGoodOption;
    [HideInInspector]
    public Action onClickBadOption;
    [HideInInspector]
    public Action onClickClose;
    /// <summary>
    /// A preset option gets its text key from genericOptionKeys; CUSTOM uses goodOptionTextKey or
    /// badOptionTextKey instead.
    /// </summary>
    [HideInInspector]
    public GenericOptions goodOption;
    [HideInInspector]
    public GenericOptions badOption;
    [HideInInspector]
    public string goodOptionTextKey;
    [HideInInspector]
    public string badOptionTextKey;

    /// <summary>
    /// The text key of each preset option; CUSTOM takes the caller's own key instead.
    /// </summary>
    private Dictionary<GenericOptions, string> genericOptionKeys = new Dictionary<GenericOptions, string>
    {
        { GenericOptions.YES, "str_yes" },
        { GenericOptions.NO, "str_no" },
        { GenericOptions.ACCEPT, "str_accept" },
        { GenericOptions.CANCEL, "str_cancel" },
        { GenericOptions.CONTINUE, "str_continue" },
        { GenericOptions.BACK, "str_back" },
    };

    public enum GenericOptions
    {
        /// <summary>
        /// CUSTOM is the first value, so an option field left at its default reads the caller's
        /// custom key.
        /// </summary>
        CUSTOM,
        YES,
        NO,
        ACCEPT,
        CANCEL,
        CONTINUE,
        BACK,
    }
    public override void ConfigurePopUp(Action<NavPopUp> callback)
    {
        if(showCloseButton)
            btnClose.SetActive(true);
        else
            btnClose.SetActive(false);

        // Texts are rebuilt on every configure, so field changes made before each show take
        // effect.
        txtContent.text = LocalizationManager.GetTranslation(contentTextKey);

        if(goodOption != GenericOptions.CUSTOM)
        {
            txtGoodOption.text = LocalizationManager.GetTranslation(genericOptionKeys[goodOption]);
        }
        else
        {
            txtGoodOption.text = LocalizationManager.GetTranslation(goodOptionTextKey);
        }

        if (!uniqueOption) {
            if (badOption != GenericOptions.CUSTOM)
            {
                txtBadOption.text = LocalizationManager.GetTranslation(genericOptionKeys[badOption]);
            }
            else
            {
                txtBadOption.text = LocalizationManager.GetTranslation(badOptionTextKey);

            }
        }
        // Base setup runs after the texts are in place.
        base.ConfigurePopUp(callback);
    }
    public void ClickedBadOption()
    {
        LogButtonClickEvent(btnBadOption);
        onClickBadOption?.Invoke();
    }
    public void ClickedGoodOption()
    {
        LogButtonClickEvent(btnGoodOption);
        onClickGoodOption?.Invoke();
    }

    public void ClickedClose()
    {
        LogButtonClickEvent(btnClose);
        onClickClose?.Invoke();
    }

    /// <summary>
    /// Does the same as ClickedClose.
    /// </summary>
    private void Close()
    {
        LogButtonClickEvent(btnClose);
        onClickClose?.Invoke();
    }
}
