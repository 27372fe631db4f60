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
    /// Grants the first garage car every item from the rewards data, replacing its owned part IDs;
    /// First throws if the garage is empty.
    /// </summary>
    private void ClickButton()
    {
        var data = StoreJson.GameRewardsJson.GetInstance().GetRewardsData();
        var items = StoreJson.ItemManager.GetItemsForData(data);
        var garage = StoreJson.GarageManager.GetInstance().data;
        var champ = garage.garage.First();
        champ.ownedParts = items.Select(s => s.serverID).ToArray();
        // Refreshes the garage without raising its change event.
        StoreJson.GarageManager.GetInstance().RefreshNoEvent();
    }
}
