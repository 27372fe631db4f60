/*
 * Toast showing a car's thumbnail and how many of its blueprints are owned against the number
 * needed. ConfigureToast looks up the blueprint, sets the image and writes "owned/needed", e.g.
 * "3/5"; BasicLayout repeats it for the stored ID.
 */
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIBlueprintToast : NavToast
{
    public Image spCar;
    public TextMeshProUGUI lbValue;

    private StringBuilder blueprintsValue;
    private BlueprintID shownBlueprint;

    protected override void OnScreenShowed()
    {
    }

    protected override void OnScreenHidden()
    {
    }

    public void ConfigureToast(BlueprintID blueprintID)
    {
        shownBlueprint = blueprintID;
        var blueprint = ManagerBlueprint.Instance.GetBlueprintInfoByID(blueprintID);
        var carBigIcon = ManagerCarInfo.Instance.GetCarInfoByCarID(blueprint.carID).thumbnail;

        spCar.sprite = carBigIcon;
        blueprintsValue ??= new StringBuilder();
        // The builder is cleared and reused on each call instead of being allocated again.
        blueprintsValue.Length = 0;
        blueprintsValue.Append(ManagerBlueprint.Instance.GetBlueprintsAmountOwnedByCarID(blueprint.carID));
        blueprintsValue.Append("/");
        blueprintsValue.Append(blueprint.amountToUnlock);
        lbValue.text = blueprintsValue.ToString();
    }

    /// <summary>
    /// Lays the toast out again for the blueprint it shows, with the counts as they are now.
    /// </summary>
    public void BasicLayout()
    {
        ConfigureToast(shownBlueprint);
    }
}
