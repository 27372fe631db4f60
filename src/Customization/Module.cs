using System;
using System.Collections.Generic;
using UnityEngine;

namespace Customization
{
	/// <summary>
	/// Base for one customization list of items of type T; savedItems is serialized while items and
	/// initialized exist only at runtime.
	/// </summary>
	public abstract class Module<T> : IModule where T : Item
	{
		[SerializeField]
		protected T[] savedItems;

		[NonSerialized]
		private bool initialized;

		[NonSerialized]
		protected List<T> items;

		/// <summary>
		/// Count covers runtime items, SavedCount the serialized array; the two can differ until
		/// SaveChanges runs.
		/// </summary>
		public int Count()
		{
			return default(int);
		}

		public int SavedCount()
		{
			return default(int);
		}

		public bool IsEmpty()
		{
			return default(bool);
		}

		public List<Item> GetItems(PresetDatabase refCustomizationData)
		{
			return null;
		}

		public List<Item> GetSavedItems()
		{
			return null;
		}

		public List<string> GetItemIDs()
		{
			return new List<T>(savedItems).ConvertAll(item => item.PresetID);
		}

		public void RemoveItem(string presetName)
		{
		}

		public void SwapItems(PresetDatabase refCustomizationData, int firstIndex, int secondIndex)
		{
		}

		public void Clear()
		{
		}

		public string[] SelectableList(PresetDatabase refCustomizationData, Item refItem)
		{
			return null;
		}

		public void AddDefaultItem(PresetDatabase refCustomizationData)
		{
		}

		public void AddItem(PresetDatabase refCustomizationData, T anItem)
		{
		}

		public void RemoveItem(T anItem)
		{
		}

		public void SaveItems(List<T> newItems)
		{
		}

		public T GetDefaultItem()
		{
			return null;
		}

		/// <summary>
		/// Must run before items is read, since items is not serialized and starts empty after
		/// loading.
		/// </summary>
		protected void Init(PresetDatabase refCustomizationData)
		{
		}

		public void SaveChanges()
		{
		}

		private void StoreItemsAsset()
		{
		}

		/// <summary>
		/// Each subclass names its module and says which presets can fill it and which item is the
		/// default.
		/// </summary>
		public abstract string Name();

		protected abstract List<string> AvailablePresets(PresetDatabase refCustomizationData);

		protected abstract T GetFirstAvailableItem(string presetName, PresetDatabase refCustomizationData);
	}
}
