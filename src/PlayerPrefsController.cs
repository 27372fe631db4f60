/// <summary>
/// Abstract typed key-value store; subclasses choose the storage and how EncryptedKey transforms a
/// key.
/// </summary>
public abstract class PlayerPrefsController
{
	public abstract void SetFloat(string key, float value);

	public abstract void SetInt(string key, int value);

	public abstract void SetString(string key, string value);

	public abstract void SetBool(string key, bool value);

	public abstract float GetFloat(string key, float defaultValue);

	public abstract int GetInt(string key, int defaultValue);

	/// <summary>
	/// Without a default argument, the result for a missing key depends on the subclass, so check
	/// HasKey first when that matters.
	/// </summary>
	public abstract int GetInt(string key);

	public abstract string GetString(string key, string defaultValue);

	public abstract string GetString(string key);

	public abstract bool GetBool(string key, bool value);

	public abstract bool HasKey(string key);

	public abstract string EncryptedKey(string key);
}
