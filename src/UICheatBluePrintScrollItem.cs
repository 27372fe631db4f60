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


    

    /// <summary>
    /// A null car leaves the labels showing the last car.
    /// </summary>
    public void UpdateInfo_CarInfo(CarInfo mCarInfo)
    {
        _carInfo = mCarInfo;
        UpdateInfo();
    }

    private void UpdateInfo()
    {
        if (_carInfo == null)        
            return;

        string carID = _carInfo.car_id;        

        int current_bluePrints = PersistenceManager.instance.GetBluePrintCarCount(carID);
        

        carIDText.text = "id: " + carID;
        totalBluePrintsText.text = "" + current_bluePrints;
    }

    /// <summary>
    /// Adds amount to the stored count, so a negative amount lowers it; the labels are then
    /// refreshed from storage.
    /// </summary>
    public void AddBluePrint(int amount)
    {
        if (_carInfo == null)       
            return;        
        
        string carID = _carInfo.car_id;        

        int current_bluePrints = PersistenceManager.instance.GetBluePrintCarCount(carID);
        
        
        PersistenceManager.instance.SetBluePrintCarCount(carID, current_bluePrints + amount);

        UpdateInfo();
    }

}
