/*
 * Shows one car's ID and its owned blueprint count, and lets a cheat control change that count.
 * UpdateInfo_CarInfo sets the car. Both the display and AddBluePrint read the count from
 * ManagerBlueprint, so the labels show the stored value after each change.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// This is a UI Scroll Item class, it takes care of updating the Text objects of one car entry.
/// </summary>
public class UICheatBluePrintScrollItem : MonoBehaviour
{

    private CarInfo _carInfo;
    [SerializeField]
    public Text carIDText;
    [SerializeField]
    public RawImage spriteRaw;
    [SerializeField]
    public Text totalBluePrintsText;


    

    public void UpdateInfo_CarInfo(CarInfo mCarInfo)
    {
        _carInfo = mCarInfo;
        UpdateInfo();
    }

    private void UpdateInfo()
    {
        // A null car, given to surplus rows, leaves the labels as they were.
        if (_carInfo == null)        
            return;

        CarID carID = _carInfo.carID;        

        int current_bluePrints = ManagerBlueprint.Instance.GetBlueprintsAmountOwnedByCarID(carID);
        

        carIDText.text = "id: " + carID;
        totalBluePrintsText.text = "" + current_bluePrints;
    }

    public void AddBluePrint(int amount)
    {
        if (_carInfo == null)       
            return;        
        
        CarID carID = _carInfo.carID;        

        int current_bluePrints = ManagerBlueprint.Instance.GetBlueprintsAmountOwnedByCarID(carID);
        
        
        // The new total is the stored count plus amount, e.g. 3 + 2 = 5; a negative amount lowers
        // it.
        ManagerBlueprint.Instance.SetBlueprintsAmountOwnedByCarID(carID, current_bluePrints + amount);

        UpdateInfo();
    }

}
