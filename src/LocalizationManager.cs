using WELDALOR;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Localization manager.
/// Setup and manages the localization system.
/// First language chosen should be implemented on a Script execution before any TextMeshProGUI script 
/// (use middle loading screen) and before game launch.
/// </summary>
public abstract class LocalizationManager : WELDALOR.Singleton<LocalizationManager>
{
    /// <summary>
    /// NONE is the last member and has no texts.
    /// </summary>
    public enum Language
    {
        ES,   // Spanish
        EN,   // English
        PT,   // Portuguese
        DE,   // German
        IT,   // Italian,
        FR,   // French
        NONE
    }

    /// <summary>
    /// Delegate for triggering the language changed callbacks
    /// </summary>
    public delegate void OnLocalizeCallback();

    /// <summary>
    /// Language changed callback trigger
    /// </summary>
    public static OnLocalizeCallback OnLocalized;


    public TextAsset localizationTxt;   //Localization data in a .txt file

    public LocalizationData localizationData;       //Localization data in CSV format

    /// <summary>
    /// Controls whether the text dictionary is loaded
    /// </summary>
    bool isDictionaryLoaded;

    /// <summary>
    /// Keep track of the chosen Language
    /// </summary>
    Language lastLanguage;

    /// <summary>
    /// Text dictionary for the language chosen
    /// </summary>
    Dictionary<string, string> currentLanguageDictionary;

    /// <summary>
    /// Gets the current system language
    /// </summary>
    /// <returns>The system language.</returns>
    public abstract LocalizationManager.Language GetSystemLanguage();

    /// <summary>
    /// Gets a value indicating whether the LocalizationManager has been initialized or not
    /// </summary>
    public abstract bool initialized
    {
        get;
        set;
    }

    /// <summary>
    /// Initializes the text dictionary with the current system language when the LocalizationManager singleton awakes
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        // Runs after the singleton setup, so the dictionary exists before any item reads it in its
        // own OnEnable, provided this Awake comes first.
        Init(); 
    }

    /// <summary>
    /// Loads the text dictionary for the current language
    /// </summary>
    void Init()
    {
        // Parsing happens before the first SetLanguage, because SetLanguage reads the dictionary
        // from this data; a missing text asset fails here.
        localizationData = new LocalizationData(localizationTxt.text);

        SetLanguage(GetSystemLanguage());
    }

    /// <summary>
    /// Change the texts in the current scene to the correct language
    /// </summary>
    /// <param name="language">Language.</param>
    public void SetLanguage(Language language)
    {
        lastLanguage = language;

        currentLanguageDictionary = localizationData.GetDictionaryByLanguage(language);

        // Once the player record is loaded, the choice is kept in it and saved for the next start.
        if (ManagerDAO.Instance.initialized)
        {
            ManagerDAO.Instance.PlayerInfo.currentLanguage = language;
            ManagerDAO.Instance.SavePlayerInfo();
        }

        // Set before raising the event so that listeners see the manager as initialized.
        initialized = true;

        // Every listener is called synchronously, so a listener that throws stops the listeners
        // after it.
        if (OnLocalized != null)
        {
            OnLocalized();
        }
    }

    /// <summary>
    /// Returns the text associated with the id in parameter
    /// </summary>
    /// <returns>The localized text.</returns>
    /// <param name="localizationKey">Localization key.</param>
    public string GetLocalizedText(string localizationKey)
    {
        string txt = "";

        // A missing key returns an empty string instead of the key, and the subclass is told
        // through KeyNotFound.
        if (!currentLanguageDictionary.TryGetValue(localizationKey, out txt) )
        {
            txt = "";
            KeyNotFound(localizationKey);
        }

        return txt;
    }

    /// <summary>
    /// Returns the text of the key in the current language
    /// </summary>
    public static string GetTranslation(string localizationKey)
    {
        return Instance.GetLocalizedText(localizationKey);
    }

    /// <summary>
    /// Returns the version of a sound for the current language; the sounds carry no words, so it is the same clip
    /// </summary>
    public static AudioClip GetSwitchFX(AudioClip clip)
    {
        return clip;
    }

    /// <summary>
    /// Gets the localization elements matched for the prefix
    /// </summary>
    /// <returns>The localization elements by key prefix.</returns>
    /// <param name="prefix">Prefix.</param>
    public LocalizationData.LocalizationElement[] GetLocalizationElementsByKeyPrefix(string prefix)
    {
        return localizationData.GetLocalizationElementsByKeyPrefix(prefix);
    }

    /// <summary>
    /// Raises the missing key event
    /// </summary>
    /// <param name="localizationKey">Localization key.</param>
    public virtual void KeyNotFound(string localizationKey)
    { 
    }

}
