/*
 * A serializable record of player progress, settings and flags whose real state is the private
 * SerializeField fields, with the public properties only passing values through. Total distance
 * and total currency are each kept in two fields, a high value that is returned and a low value
 * derived from it, and the getters rebuild the low one when AppUtils rejects either field. Setters
 * for currency, distance, volumes, graphics quality and units raise NonSerialized Action events,
 * so listeners live only on the object they subscribed to. A DAO made by deserializing starts with
 * none.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerInfo_DAO : DAO
{
	public bool freeModeUnlocked
	{
		get
		{
			return this._freeModeUnlocked;
		}
		set
		{
			this._freeModeUnlocked = value;
		}
	}

	public bool careerModeUnlocked
	{
		get
		{
			return this._careerModeUnlocked;
		}
		set
		{
			this._careerModeUnlocked = value;
		}
	}

	public int zonesVisitedMask
	{
		get
		{
			return this._zonesVisitedMask;
		}
		set
		{
			this._zonesVisitedMask = value;
		}
	}

	public bool hasBoughtSomething
	{
		get
		{
			return this._hasBoughtSomething;
		}
		set
		{
			this._hasBoughtSomething = value;
		}
	}

	public float totalMetersDriven
	{
		get
		{
			// Only low is repaired, from high; high is returned unchanged even when it was the
			// field that failed the check.
			if (!AppUtils.Float_IsBlittable(this._totalMetersDriven_low) || !AppUtils.Float_IsBlittable(this._totalMetersDriven_high))
			{
				this._totalMetersDriven_low = this._totalMetersDriven_high - 1E-06f;
			}
			return this.totalMetersDrivenDontCheck;
		}
		set
		{
			// Distance can only grow through this property: a smaller value is ignored without an
			// event, and an equal value is stored and still raises TotalDistanceChanged.
			if (value >= this.totalMetersDriven)
			{
				this.totalMetersDrivenDontCheck = value;
				if (this.TotalDistanceChanged != null)
				{
					this.TotalDistanceChanged(this.totalMetersDrivenDontCheck);
				}
			}
		}
	}

	/// <summary>
	/// Writes both fields with no growth check and no event.
	/// </summary>
	public float totalMetersDrivenDontCheck
	{
		get
		{
			return this._totalMetersDriven_high;
		}
		set
		{
			this._totalMetersDriven_high = value;
			// For a value such as 150 the 1E-06 step is below float resolution, so low ends up
			// equal to high.
			this._totalMetersDriven_low = value - 1E-06f;
		}
	}

	public int totalCurrency
	{
		get
		{
			if (!AppUtils.Int_IsBlittable(this._totalCurrency_low) || !AppUtils.Int_IsBlittable(this._totalCurrency_high))
			{
				// Works out to high + 1: 500 gives a low of 501.
				this._totalCurrency_low = this._totalCurrency_high - 999999 + 1000000;
			}
			// The stored high value is returned as is; low is only written, never compared here.
			return this._totalCurrency_high;
		}
		set
		{
			// Any value is accepted, smaller ones too, and TotalCurrencyChanged fires on every
			// set, even when the amount is unchanged.
			this._totalCurrency_high = value;
			this._totalCurrency_low = value - 999999 + 1000000;
			if (this.TotalCurrencyChanged != null)
			{
				this.TotalCurrencyChanged(this.totalCurrency);
			}
		}
	}

	public CarID selectedCar
	{
		get
		{
			return this._selectedCar;
		}
		set
		{
			this._selectedCar = value;
		}
	}

	public LocalizationManager.Language currentLanguage
	{
		get
		{
			return this._currentLanguage;
		}
		set
		{
			this._currentLanguage = value;
		}
	}

	public float musicVolume
	{
		get
		{
			return this._musicVolume;
		}
		set
		{
			this._musicVolume = value;
			// Listeners get the new value on every set; there is no check that it changed, and no
			// range check.
			if (this.MusicVolumeChange != null)
			{
				this.MusicVolumeChange(value);
			}
		}
	}

	public float SfxVolume
	{
		get
		{
			return this._SfxVolume;
		}
		set
		{
			this._SfxVolume = value;
			if (this.SfxVolumeChange != null)
			{
				this.SfxVolumeChange(value);
			}
		}
	}

	public float UiSfxVolume
	{
		get
		{
			return this._UiSfxVolume;
		}
		set
		{
			this._UiSfxVolume = value;
			if (this.UiSfxVolumeChange != null)
			{
				this.UiSfxVolumeChange(value);
			}
		}
	}

	public float GraphicQualitySetting
	{
		get
		{
			return this._GraphicQualitySetting;
		}
		set
		{
			this._GraphicQualitySetting = value;
			if (this.GraphicQualityChange != null)
			{
				this.GraphicQualityChange(value);
			}
		}
	}

	public BrireVio.Utils.UnitSystem units
	{
		get
		{
			return this._units;
		}
		set
		{
			this._units = value;
			// Like the volume setters, this always notifies, so setting the same unit system again
			// still raises UnitSystemChanged.
			if (this.UnitSystemChanged != null)
			{
				this.UnitSystemChanged(value);
			}
		}
	}

	public ControlType controlType
	{
		get
		{
			return this._controlType;
		}
		set
		{
			this._controlType = value;
		}
	}

	public int driftModeCount
	{
		get
		{
			return this._driftModeCount;
		}
		set
		{
			this._driftModeCount = value;
		}
	}

	public ManagerSocial.LoginSocialStatus logStatus
	{
		get
		{
			return this._logStatus;
		}
		set
		{
			this._logStatus = value;
		}
	}

	public ManagerAnalytics.PhotoMode_Use photoModeUse
	{
		get
		{
			return this._photoModeUse;
		}
		set
		{
			this._photoModeUse = value;
		}
	}

	public ManagerAnalytics.Camera_Use cameraUse
	{
		get
		{
			return this._cameraUse;
		}
		set
		{
			this._cameraUse = value;
		}
	}

	public bool usedFlyFeature
	{
		get
		{
			return this._usedFlyFeature;
		}
		set
		{
			this._usedFlyFeature = value;
		}
	}

	public bool firstSession
	{
		get
		{
			return this._firstSession;
		}
		set
		{
			this._firstSession = value;
		}
	}

	public bool hasDrivenACar
	{
		get
		{
			return this._hasDrivenACar;
		}
		set
		{
			this._hasDrivenACar = value;
		}
	}

	public bool hasRemoveAds
	{
		get
		{
			return this._hasRemoveAds;
		}
		set
		{
			this._hasRemoveAds = value;
		}
	}

	public bool starterPackConsumed
	{
		get
		{
			return this._starterPackConsumed;
		}
		set
		{
			this._starterPackConsumed = value;
		}
	}

	public bool rateUsclicked
	{
		get
		{
			return this._rateUsclicked;
		}
		set
		{
			this._rateUsclicked = value;
		}
	}

	public int rateUsShowedTimes
	{
		get
		{
			return this._rateUsShowedTimes;
		}
		set
		{
			this._rateUsShowedTimes = value;
		}
	}

	public int playerSessions
	{
		get
		{
			return this._playerSessions;
		}
		set
		{
			this._playerSessions = value;
		}
	}

	public PlayerInfo_DAO()
	{
	}

	/// <summary>
	/// NonSerialized keeps the delegates out of the saved data; any listener must subscribe again
	/// to each new instance.
	/// </summary>
	[NonSerialized]
	public Action<int> TotalCurrencyChanged;

	[NonSerialized]
	public Action<float> TotalDistanceChanged;

	[NonSerialized]
	public Action<BrireVio.Utils.UnitSystem> UnitSystemChanged;

	[NonSerialized]
	public Action<float> MusicVolumeChange;

	[NonSerialized]
	public Action<float> SfxVolumeChange;

	[NonSerialized]
	public Action<float> UiSfxVolumeChange;

	[NonSerialized]
	public Action<float> GraphicQualityChange;

	[SerializeField]
	private bool _freeModeUnlocked;

	[SerializeField]
	private bool _careerModeUnlocked;

	[SerializeField]
	private int _zonesVisitedMask;

	[SerializeField]
	private bool _hasBoughtSomething;

	/// <summary>
	/// The pair is only written through totalMetersDrivenDontCheck, which keeps low just under
	/// high.
	/// </summary>
	[SerializeField]
	private float _totalMetersDriven_low;

	[SerializeField]
	private float _totalMetersDriven_high;

	/// <summary>
	/// Both currency fields are saved, so a stored pair that fails the check is repaired when
	/// totalCurrency is next read.
	/// </summary>
	[SerializeField]
	private int _totalCurrency_low;

	[SerializeField]
	private int _totalCurrency_high;

	[SerializeField]
	private CarID _selectedCar;

	[SerializeField]
	private LocalizationManager.Language _currentLanguage;

	[SerializeField]
	private float _musicVolume;

	[SerializeField]
	private float _SfxVolume;

	[SerializeField]
	private float _UiSfxVolume;

	[SerializeField]
	private float _GraphicQualitySetting;

	[SerializeField]
	private BrireVio.Utils.UnitSystem _units;

	[SerializeField]
	private ControlType _controlType;

	[SerializeField]
	private int _driftModeCount;

	[SerializeField]
	private ManagerSocial.LoginSocialStatus _logStatus;

	[SerializeField]
	private ManagerAnalytics.PhotoMode_Use _photoModeUse;

	[SerializeField]
	private ManagerAnalytics.Camera_Use _cameraUse;

	[SerializeField]
	private bool _usedFlyFeature;

	[SerializeField]
	private bool _firstSession;

	[SerializeField]
	private bool _hasDrivenACar;

	[SerializeField]
	private bool _hasRemoveAds;

	[SerializeField]
	private bool _starterPackConsumed;

	[SerializeField]
	private bool _rateUsclicked;

	[SerializeField]
	private int _rateUsShowedTimes;

	[SerializeField]
	private int _playerSessions;

	/// <summary>
	/// These two fields lack SerializeField, and Unity's serializer skips private fields without
	/// it.
	/// </summary>
	private int _offerRemoveAdshowed;

	private string _userIDAuthToken;
}
