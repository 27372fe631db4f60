using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class DebugCarCheats : MonoBehaviour
{
    private void Start()
    {
        var button = GetComponent<Button>();
        button.onClick.AddListener(ClickButton);
    }

    /// <summary>
    /// Grants the first garage car every skin of its inventory, replacing its owned skin IDs;
    /// First throws if the garage is empty.
    /// </summary>
    private void ClickButton()
    {
        var garage = ManagerCarInfo.Instance.GetCarList();
        var champ = ManagerDAO.Instance.GetCarInfo_Data(garage.First().carID);
        var items = Customization.CarInventory.carInventory.GetInventoryItem(champ.carID).skinModule.GetItems(Customization.PresetDatabase.presetDatabase);
        champ.purchasedSkins = items.Select(s => s.PresetID).ToArray();
        // Saves the garage without raising its change event.
        ManagerDAO.Instance.Save();
    }
}
