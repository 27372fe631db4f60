using System;
using AIM;
using UnityEngine;

/// <summary>
/// One car's saved state. Renaming or retyping its fields changes the stored format that local
/// saves and cloud copies rely on.
/// </summary>
[Serializable]
public class CarInfo_DAO : DAO
{
	/// <summary>
	/// Append new reasons at the end, because reordering would change the values of existing
	/// members.
	/// </summary>
	public enum UnlockReason
	{
		ConditionsCompleted,
		Bundle,
		Currency,
		VIP,
		StarterPack,
		DailyReward
	}

	public CarID carID;

	/// <summary>
	/// Delegates are kept out of serialization so that subscribers are never written into a save.
	/// </summary>
	[NonSerialized]
	public Action<int> BlueprintCounterChanged;

	/// <summary>
	/// This is shared by every car. Subscribers get the car, the reason it became claimable and the
	/// new flag.
	/// </summary>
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

	/// <summary>
	/// Distance is kept in two fields. Change them together with metersDrivenWithThisCar.
	/// </summary>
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
		// The setter is private, so outside code must go through SetReadyToClaim.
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
	/// When no reason is passed, it defaults to ConditionsCompleted.
	/// </summary>
	public void SetReadyToClaim(bool value, UnlockReason unlockReason = UnlockReason.ConditionsCompleted)
	{
	}

	public Color carBodyColor
	{
		get
		{
			return Color.black;
		}
		set
		{
		}
	}

	public float metersDrivenWithThisCar
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}

	public string fullBodyPaintID
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public string wheelID
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public string wheelPaintID
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public string skinID
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public string[] purchasedSkins
	{
		get
		{
			return null;
		}
		set
		{
		}
	}
}
