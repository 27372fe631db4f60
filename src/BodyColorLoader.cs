using CustomizationTypeProvider;
using Customization;
using UnityEngine;

/// <summary>
/// Applies a body colour preset to each painted part of the car.
/// </summary>
public class BodyColorLoader : PresetLoader
{
	/// <summary>
	/// Reads the body colour preset ID kept in the item's v1 data.
	/// </summary>
	public override string GetSavedItemID(Customization.CarInventoryItem carSheet, CarStatus car)
	{
		return carSheet.v1.bodyColorPreset;
	}

	public override void ApplyPreset(string presetID, CarStatus car, Customization.PresetDatabase presetDatabase)
	{
		// Looks the preset up by the car's type and the preset text ID; each part is then set from
		// its own colour in that preset, all at index 0.
		PaintPreset byIdText = presetDatabase.GetByIdText((CarType)car.carData.id, presetID);
		this.SetComponentColor(byIdText.model.chassis, car.Customization.CustomPaint.Store.Chassis.NormalColor, 0);
		this.SetComponentColor(byIdText.model.engine, car.Customization.CustomPaint.Store.Engine.NormalColor, 0);
		this.SetComponentColor(byIdText.model.wing, car.Customization.CustomPaint.Store.Wing.NormalColor, 0);
		this.SetComponentColor(byIdText.model.intakes, car.Customization.CustomPaint.Store.Intakes.NormalColor, 0);
		this.SetComponentColor(byIdText.model.spoiler, car.Customization.CustomPaint.Store.Spoiler.NormalColor, 0);
		this.SetComponentColor(byIdText.model.machines, car.Customization.CustomPaint.Store.Machines.NormalColor, 0);
		this.SetComponentColor(byIdText.model.exhausts, car.Customization.CustomPaint.Store.Exhausts.NormalColor, 0);
		this.SetComponentColor(byIdText.model.cockpit, car.Customization.CustomPaint.Store.Cockpit.NormalColor, 0);
		this.SetComponentColor(byIdText.model.exterior, car.Customization.CustomPaint.Store.Exterior.NormalColor, 0);
	}

	public BodyColorLoader()
	{
	}
}
