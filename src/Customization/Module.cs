/*
 * Base of each customization module: a serialized array of items, and a working list copied from
 * it on first use whose items load their contents from the preset database. Edits go to the list;
 * SaveChanges writes the list back to the array. Subclasses give the module's name, the preset
 * names it offers and how an item is built from a name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Customization
{
	public abstract class Module<T> : IModule where T : Item
	{
		[SerializeField]
		protected T[] savedItems;

		[NonSerialized]
		private bool initialized;

		[NonSerialized]
		protected List<T> items;

		public int Count()
		{
			return items == null ? 0 : items.Count;
		}

		public int SavedCount()
		{
			return savedItems == null ? 0 : savedItems.Length;
		}

		public bool IsEmpty()
		{
			// Before the list is built, the saved array's count decides.
			return (items == null ? SavedCount() : Count()) == 0;
		}

		public List<Item> GetItems(PresetDatabase refCustomizationData)
		{
			Init(refCustomizationData);
			return items.ConvertAll(item => (Item)item);
		}

		public List<Item> GetSavedItems()
		{
			return new List<Item>(savedItems ?? new T[0]);
		}

		public List<string> GetItemIDs()
		{
			// Reads the saved array, not the list, so unsaved edits don't show here.
			return new List<T>(savedItems).ConvertAll(item => item.PresetID);
		}

		public void RemoveItem(string presetName)
		{
			items.RemoveAll(item => item.PresetName() == presetName);
		}

		public void SwapItems(PresetDatabase refCustomizationData, int firstIndex, int secondIndex)
		{
			Init(refCustomizationData);
			T first = items[firstIndex];
			items[firstIndex] = items[secondIndex];
			items[secondIndex] = first;
		}

		public void Clear()
		{
			items = new List<T>();
			initialized = true;
		}

		/// <summary>
		/// The presets no other item of the module holds, refItem's own included.
		/// </summary>
		public string[] SelectableList(PresetDatabase refCustomizationData, Item refItem)
		{
			Init(refCustomizationData);
			// Example: presets A, B and C with items holding A and B, refItem holding B, gives B
			// and C.
			return AvailablePresets(refCustomizationData).FindAll(preset => !items.Exists(item => item != refItem && item.PresetName() == preset)).ToArray();
		}

		public void AddDefaultItem(PresetDatabase refCustomizationData)
		{
			string[] selectable = SelectableList(refCustomizationData, null);
			if (selectable.Length > 0)
				AddItem(refCustomizationData, GetFirstAvailableItem(selectable[0], refCustomizationData));
		}

		public void AddItem(PresetDatabase refCustomizationData, T anItem)
		{
			Init(refCustomizationData);
			items.Add(anItem);
		}

		public void RemoveItem(T anItem)
		{
			items.Remove(anItem);
		}

		public void SaveItems(List<T> newItems)
		{
			items = newItems;
			initialized = true;
			SaveChanges();
		}

		public T GetDefaultItem()
		{
			return SavedCount() == 0 ? null : savedItems[0];
		}

		protected void Init(PresetDatabase refCustomizationData)
		{
			// Once built, the list is kept; Clear and SaveItems mark it built so a later Init
			// won't replace their list with the saved array.
			if (initialized)
				return;
			items = new List<T>(savedItems ?? new T[0]);
			items.ForEach(item => item.UpdateContentsOnLoad(refCustomizationData));
			initialized = true;
		}

		public void SaveChanges()
		{
			savedItems = items.ToArray();
			StoreItemsAsset();
		}

		private void StoreItemsAsset()
		{
		}

		public abstract string Name();

		protected abstract List<string> AvailablePresets(PresetDatabase refCustomizationData);

		protected abstract T GetFirstAvailableItem(string presetName, PresetDatabase refCustomizationData);
	}
}
