/*
 * Contract for a customization module that counts, lists, swaps, removes and adds items, reading
 * presets from a PresetDatabase, and exposes a saved state through SaveChanges, SavedCount and
 * GetSavedItems.
 */
using System.Collections.Generic;

namespace Customization
{
    public interface IModule
    {
        int Count();

        bool IsEmpty();

        List<Item> GetItems(PresetDatabase refCustomizationData);

        void Clear();

        string Name();

        void RemoveItem(string presetName);

        void SwapItems(PresetDatabase refCustomizationData, int firstIndex, int secondIndex);

        string[] SelectableList(PresetDatabase refCustomizationData, Item refItem);

        void AddDefaultItem(PresetDatabase refCustomizationData);

        void SaveChanges();

        int SavedCount();

        List<string> GetItemIDs();

        List<Item> GetSavedItems();
    }
}
