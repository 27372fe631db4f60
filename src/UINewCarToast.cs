using UnityEngine;
using UnityEngine.UI;

public class UINewCarToast : NavToast
{
    public RawImage spCar;
    public CarID carID;

    public void GoToGarage()
    {
        // The car is force-opened before the garage notification opens, so the garage finds it
        // already available.
        CarStates.i.ForceOpenCar(carID);
        MainMenuUiManager.i.OpenGarageNotif(carID);
    }

    protected override void OnScreenHidden()
    {
    }
    protected override void OnScreenShowed()
    {
    }
}
