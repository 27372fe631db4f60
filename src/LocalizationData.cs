/*
 * A serializable translation table in which each element maps a key to text in six languages. Init
 * builds one key-to-text dictionary per language, and GetDictionaryByLanguage calls it on first
 * use. The prefix search reads the raw array instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class LocalizationData
{
	[Serializable]
	public class LocalizationElement
	{
		public string key;
		public string ES;
		public string EN;
		public string PT;
		public string DE;
		public string IT;
		public string FR;
	}
	public LocalizationData.LocalizationElement[] localizationData;
	private Dictionary<string, string> ESDict;
	private Dictionary<string, string> ENDict;
	private Dictionary<string, string> PTDict;
	private Dictionary<string, string> DEDict;
	private Dictionary<string, string> ITDict;
	private Dictionary<string, string> FRDict;
	private bool initiated;
	public LocalizationData()
	{
	}
	/// <summary>
	/// Reads the table from its text, the serialized form of this class.
	/// </summary>
	public LocalizationData(string text)
	{
		// Fills this instance's fields in place. The private dictionaries are not serialized, so
		// they stay null until Init runs.
		UnityEngine.JsonUtility.FromJsonOverwrite(text, this);
	}
	public void Init()
	{
		// ToDictionary throws on a repeated or null key, so every key must be unique. A missing
		// translation becomes a null value, not a missing entry.
		ESDict = localizationData.ToDictionary(element => element.key, element => element.ES);
		ENDict = localizationData.ToDictionary(element => element.key, element => element.EN);
		PTDict = localizationData.ToDictionary(element => element.key, element => element.PT);
		DEDict = localizationData.ToDictionary(element => element.key, element => element.DE);
		ITDict = localizationData.ToDictionary(element => element.key, element => element.IT);
		FRDict = localizationData.ToDictionary(element => element.key, element => element.FR);
		initiated = true;
	}
	public Dictionary<string, string> GetDictionaryByLanguage(LocalizationManager.Language language)
	{
		// Init runs only once, so later changes to localizationData do not reach the dictionaries.
		if (!initiated)
		{
			Init();
		}
		switch (language)
		{
			case LocalizationManager.Language.ES: return ESDict;
			case LocalizationManager.Language.EN: return ENDict;
			case LocalizationManager.Language.PT: return PTDict;
			case LocalizationManager.Language.DE: return DEDict;
			case LocalizationManager.Language.IT: return ITDict;
			case LocalizationManager.Language.FR: return FRDict;
			// Any language without a case here gets null.
			default: return null;
		}
	}
	public LocalizationData.LocalizationElement[] GetLocalizationElementsByKeyPrefix(string prefix)
	{
		// An empty prefix returns every element, and an element with a null key throws here.
		return localizationData.Where(element => element.key.StartsWith(prefix)).ToArray();
	}
}
