/*
 * Checks that the localization table follows the device language when the managers boot, falls
 * back to English for a language with no table, and switches at run time through SetLanguage. Each
 * test boots through Managers.Instance, setting Application.systemLanguage first when the language
 * matters. Strings are read either through the static GetTranslation or through a LocalizationItem
 * on a Text label. One test restarts with NextStart to show that the chosen language is read back
 * from the saved data.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class LocalizationTests : EngineTest
    {
        /// <summary>
        /// Puts the device language back to English, since several tests here change it, and then
        /// lets the base cleanup reset the engine and delete the data folder.
        /// </summary>
        public override void Dispose()
        {
            Application.systemLanguage = SystemLanguage.English;
            base.Dispose();
        }

        [Fact]
        public void BootLoadsTheTableInTheDeviceLanguage()
        {
            // Set before Managers.Instance is first read, because that first read is the boot that
            // loads the table for the device language.
            Application.systemLanguage = SystemLanguage.German;
            Managers boot = Managers.Instance;
            Assert.True(boot.localizationManager.initialized);
            Assert.Equal("Hauptmenü", LocalizationManager.GetTranslation("UI_MAIN_MENU"));
        }

        [Fact]
        public void ALabelShowsItsKeyAndFollowsTheLanguage()
        {
            Managers boot = Managers.Instance;
            var label = new GameObject("label").AddComponent<Text>().gameObject;
            // The label is inactive while the component is added, so Unity holds back its Awake
            // and OnEnable until SetActive(true); by then its Text and key are set.
            label.SetActive(false);
            LocalizationItem item = label.AddComponent<LocalizationItem>();
            item.text = label.GetComponent<Text>();
            item.key = "UI_VEHICLE_UNLOCKED";
            label.SetActive(true);
            Assert.Equal("Vehicle unlocked", item.text.text);

            boot.localizationManager.SetLanguage(LocalizationManager.Language.FR);
            Assert.Equal("Véhicule débloqué", item.text.text);

            // With the label inactive, the switch to Spanish leaves its French text unchanged.
            label.SetActive(false);
            boot.localizationManager.SetLanguage(LocalizationManager.Language.ES);
            Assert.Equal("Véhicule débloqué", item.text.text);
        }

        [Fact]
        public void AnUnknownDeviceLanguageFallsBackToEnglish()
        {
            Application.systemLanguage = SystemLanguage.Japanese;
            // Reads Instance only to boot the managers; the string result is discarded.
            Managers.Instance.ToString();
            Assert.Equal("Main menu", LocalizationManager.GetTranslation("UI_MAIN_MENU"));
        }

        [Fact]
        public void TheChosenLanguageIsSavedAndReadBackAtTheNextStart()
        {
            Application.systemLanguage = SystemLanguage.Italian;
            Managers boot = Managers.Instance;
            // Waits for the full boot and one more frame before the Italian table is read.
            RunUntil(() => boot.IsInitialized);
            Engine.Step();
            Assert.Equal("Menu principale", LocalizationManager.GetTranslation("UI_MAIN_MENU"));
            var german = new UILanguage { language = LocalizationManager.Language.DE };
            boot.localizationManager.SetLanguage(german.language);

            // Restarts while keeping the data folder, so the German result can only come from what
            // SetLanguage saved, not from the Italian device language.
            NextStart();
            boot = Managers.Instance;
            var label = new GameObject("label").AddComponent<Text>().gameObject;
            label.SetActive(false);
            LocalizationItem item = label.AddComponent<LocalizationItem>();
            item.text = label.GetComponent<Text>();
            item.key = "UI_MAIN_MENU";
            label.SetActive(true);
            RunUntil(() => boot.IsInitialized);
            Engine.Step();
            Assert.Equal("Hauptmenü", item.text.text);
        }

        [Fact]
        public void AMissingKeyGivesNoTextAndIsReported()
        {
            Managers boot = Managers.Instance;
            string logged = null;
            // The handler keeps only the last message logged. It is removed before the check so
            // that later logs cannot overwrite it.
            Application.LogCallback log = (message, stack, type) => logged = message;
            Application.logMessageReceived += log;
            // A missing key gives an empty string rather than the key itself.
            Assert.Equal("", LocalizationManager.GetTranslation("NO_SUCH_KEY"));
            Application.logMessageReceived -= log;
            Assert.Contains("NO_SUCH_KEY", logged);
        }

        [Fact]
        public void AGenericPopUpsPresetOptionsShowTheirWordsInTheLanguage()
        {
            Application.systemLanguage = SystemLanguage.French;
            Managers.Instance.ToString();
            var popup = new GameObject("GenericPopup").AddComponent<UIGenericPopup>();
            popup.btnClose = new GameObject("Close");
            popup.txtContent = new GameObject("Content").AddComponent<TMPro.TextMeshProUGUI>();
            popup.txtGoodOption = new GameObject("Good").AddComponent<TMPro.TextMeshProUGUI>();
            popup.txtBadOption = new GameObject("Bad").AddComponent<TMPro.TextMeshProUGUI>();
            popup.contentTextKey = "UI_MAIN_MENU";
            popup.goodOption = UIGenericPopup.GenericOptions.YES;
            popup.badOption = UIGenericPopup.GenericOptions.CANCEL;
            // SetUp fills the option labels from the YES and CANCEL presets, read here from the
            // French table.
            popup.SetUp(null);
            Assert.Equal(("Oui", "Annuler"), (popup.txtGoodOption.text, popup.txtBadOption.text));
        }
    }
}
