using Customization;

/// <summary>
/// Subclasses decide how a saved ID maps to a preset.
/// </summary>
public abstract class PresetLoader
{
	public abstract string GetSavedItemID(CarInventoryItem carSheet, CarStatus car);

	public abstract void ApplyPreset(string presetID, CarStatus car, PresetDatabase presetDatabase);
}
