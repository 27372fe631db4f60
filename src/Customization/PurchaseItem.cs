/*
 * Bundles one purchase: car, integer currency amount, currency type, paint finish, customization
 * item and item ID.
 */
using UnityEngine;

namespace Customization
{
    public struct PurchaseItem
    {
        public CarID carID;
        public int currency;
        public PaintFinish paintFinish;
        public InAppsManager.CurrencyType currencyType;
        public CustomizationItem customizationItem;
        public string itemID;
    }
}
