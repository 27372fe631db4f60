using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toast that shows a car's icon and its blueprint progress as "owned/required".
/// </summary>
public class UIBlueprintToast : NavToast
{
    public Image spCar;
    public TextMeshProUGUI lbValue;

    private StringBuilder blueprintsValue;

    protected override void OnScreenShowed()
    {
    }

    protected override void OnScreenHidden()
    {
    }

    public void ConfigureToast(BlueprintID blueprintID)
    {
        var carZState = UserProfile.i.carData[CarTransitions.BlueprintToCar(blueprintID)];
        var carBigIcon = CarManager.GetCar(carZState.carID).carBigIcon;

        spCar.sprite = carBigIcon;
        // The builder is created once and cleared before each use, so calling ConfigureToast again
        // does not allocate another.
        blueprintsValue ??= new StringBuilder();
        blueprintsValue.Length = 0;
        // With 3 of 10 blueprints, the label reads "3/10".
        blueprintsValue.Append(carZState.blueprints);
        blueprintsValue.Append("/");
        blueprintsValue.Append(carZState.blueprintsRequired);
        lbValue.text = blueprintsValue.ToString();
    }
}
