/*
 * Keeps one car's saved state: whether it is owned, whether it is ready to claim and why, its
 * customization ids, purchased skins, body color, meters driven, and an embedded
 * CarInfo_Persistent struct. SetReadyToClaim sets the readiness flag and reason together, then
 * raises the static CarReadyToUnlockChanged event with the car id, reason and new flag. The events
 * are marked NonSerialized so delegates stay out of the saved record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CarInfo_DAO : DAO
{
	public enum UnlockReason
	{
		ConditionsCompleted,
		Bundle,
		Currency,
		VIP,
		StarterPack,
		DailyReward,
		DistanceMade
	}

	public CarID carID;

	[NonSerialized]
	public Action<int> BlueprintCounterChanged;

	[NonSerialized]
	public static Action<CarID, UnlockReason, bool> CarReadyToUnlockChanged;

	[NonSerialized]
	public static Action<CarID> CarClaimed;

	[NonSerialized]
	public static Action<CarID> CarOwned;

	[NonSerialized]
	public static Action<CarID> CarCustomized;

	private bool _owned;

	private bool _readyToClaim;

	private SerializableColor carBodyColor_serialized;

	private float _metersDrivenWithThisCar_low;

	private float _metersDrivenWithThisCar_high;

	private string _fullBodyPaintID;

	private string _wheelID;

	private string _wheelPaintID;

	private string _skinID;

	private string[] _purchasedSkins;

	public bool owned
	{
		get
		{
			return _owned;
		}
		set
		{
			_owned = value;
		}
	}

	public bool readyToClaim
	{
		get
		{
			return _readyToClaim;
		}
		private set
		{
			_readyToClaim = value;
		}
	}

	public UnlockReason unlockReason
	{
		get;
		private set;
	}

	/// <summary>
	/// Both fields change on every call, so passing only false also resets the reason to
	/// ConditionsCompleted. The event fires after both are set, so handlers see the new state.
	/// </summary>
	public void SetReadyToClaim(bool value, UnlockReason unlockReason = UnlockReason.ConditionsCompleted)
	{
		this.readyToClaim = value;
		this.unlockReason = unlockReason;
		CarReadyToUnlockChanged?.Invoke(this.carID, unlockReason, value);
	}

	public Color carBodyColor
	{
		get
		{
			// Until a color is assigned the backing object is null and this returns
			// default(Color), with all channels 0. The setter creates the backing object on first
			// use and then copies the channels into it.
			return carBodyColor_serialized == null ? default(Color) : carBodyColor_serialized.GetColor();
		}
		set
		{
			(carBodyColor_serialized = carBodyColor_serialized ?? new SerializableColor()).SerializeColor(value);
		}
	}

	public float metersDrivenWithThisCar
	{
		get
		{
			return _metersDrivenWithThisCar_high;
		}
		set
		{
			// Only the high field is read back. The low field is kept just below it: setting 2
			// stores 2 and about 1.999999.
			_metersDrivenWithThisCar_high = value;
			_metersDrivenWithThisCar_low = value - 1E-06f;
		}
	}

	public string fullBodyPaintID
	{
		get
		{
			return _fullBodyPaintID;
		}
		set
		{
			_fullBodyPaintID = value;
		}
	}

	public string wheelID
	{
		get
		{
			return _wheelID;
		}
		set
		{
			_wheelID = value;
		}
	}

	public string wheelPaintID
	{
		get
		{
			return _wheelPaintID;
		}
		set
		{
			_wheelPaintID = value;
		}
	}

	public string skinID
	{
		get
		{
			return _skinID;
		}
		set
		{
			_skinID = value;
		}
	}

	public string[] purchasedSkins
	{
		get
		{
			return _purchasedSkins;
		}
		set
		{
			_purchasedSkins = value;
		}
	}

	/// <summary>
	/// The file that Unity 4 builds kept this car's record in.
	/// </summary>
	public string filename
	{
		get
		{
			// Appends the car id's numeric value, so a car whose id is 3 gives
			// CarInfo_Persistent_3.
			return "CarInfo_Persistent_" + (int)carID;
		}
	}

	/// <summary>
	/// True while the record has not been read from a save.
	/// </summary>
	[NonSerialized]
	public bool temporal = true;

	/// <summary>
	/// Starts with an empty skins list so Data.skins can be used before any save replaces the
	/// struct.
	/// </summary>
	private CarInfo_Persistent _data = new CarInfo_Persistent { skins = new List<KeyValuePair<string, CarInfo_Persistent.Skin>>() };

	public CarInfo_Persistent Data
	{
		get
		{
			return _data;
		}
	}

	/// <summary>
	/// Takes the customization read from a Unity 4 save.
	/// </summary>
	public void DataUnity4(CarInfo_Persistent data)
	{
		// Replaces the whole struct, and its skins list is shared with the caller by reference.
		_data = data;
	}
}

/// <summary>
/// A car's customization: shop item ids and the car's skins.
/// </summary>
[Serializable]
public struct CarInfo_Persistent
{
	public string shop_id;
	public string wheels;
	public string paintFinish;
	public string spoiler;
	public List<KeyValuePair<string, Skin>> skins;

	[Serializable]
	public class Skin
	{
		public bool Purchased;
	}
}
