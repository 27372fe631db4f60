/*
 * Pop-up about a cloud save conflict. Setup chooses either the new-user or the advanced-game
 * localization key and shows its translation, and the button only closes the pop-up.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CloudConflictPanel : NavPopUp
{
    public TextMeshProUGUI lbInfo;

    private const string CONFLICT_TEXT_LOCALIZATION = "str_cloud_advanced_game_detected";
    private const string USERCHANGED_TEXT_LOCALIZATION = "str_cloud_new_user";

    public override void ConfigurePreShow(System.Action<NavPopUp> callback)
    {
        base.ConfigurePreShow(callback);
    }

    public void Setup(bool userChangedDetected)
    {
        // With no label assigned, Setup does nothing and the text is left as it was.
        if (lbInfo == null)
            return;

        var textLocalized = userChangedDetected ? USERCHANGED_TEXT_LOCALIZATION : CONFLICT_TEXT_LOCALIZATION;
        lbInfo.text = LocalizationManager.GetTranslation(textLocalized);
    }

    public void DoButtonAction()
    {
        ClosePopup();
    }
}
