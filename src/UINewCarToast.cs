using UnityEngine;
using UnityEngine.UI;

public class UINewCarToast : NavToast
{
    public RawImage spCar;
    public CarID carID;

    public void GoToGarage()
    {
        // The garage opens with the new car centred in its carousel.
        Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.Garage);
        FindObjectOfType<UIGarageScroll>().SelectScrollItem(carID);
    }

    protected override void OnScreenHidden()
    {
    }
    protected override void OnScreenShowed()
    {
    }
}
