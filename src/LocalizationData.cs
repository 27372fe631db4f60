using System;
using System.Collections.Generic;

[Serializable]
public class LocalizationData
{
	/// <summary>
	/// One row per key, with its text in each of the six languages.
	/// </summary>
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
	/// <summary>
	/// Per-language dictionaries are built from localizationData in Init; this flag marks that they
	/// exist.
	/// </summary>
	private bool initiated;
	public void Init()
	{
	}
	public Dictionary<string, string> GetDictionaryByLanguage(LocalizationManager.Language language)
	{
		return default(Dictionary<string, string>);
	}
	public LocalizationData.LocalizationElement[] GetLocalizationElementsByKeyPrefix(string prefix)
	{
		return default(LocalizationData.LocalizationElement[]);
	}
}
