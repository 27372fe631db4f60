/*
 * Counts down a one-day starter-pack offer from the first time the clock is set. The start time
 * and the active flag are kept in the persistent data.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeDataInfo
{
	public DAO_ApplicationData persistentData;

	private int seconds;

	public TimeSpan RemainingStarterPackTime()
	{
		TimeSpan result;
		if (this.seconds > 0)
		{
			result = new TimeSpan(0, 0, this.seconds);
		}
		else
		{
			result = new TimeSpan(0, 0, 0);
		}
		return result;
	}

	/// <summary>
	/// The offer starts the first time the game clock runs and lasts GetOfferSecons() from then.
	/// </summary>
	public void SetCurrentTime(DateTime now)
	{
		if (this.persistentData.starterPackStartTime == default(DateTime))
		{
			this.persistentData.starterPackStartTime = now;
			this.persistentData.isStarterPackActive = true;
		}
		// For example, six hours after the start, 86400 - 21600 leaves 64800 seconds; after 25
		// hours the value goes negative.
		this.seconds = this.GetOfferSecons() - (int)(now - this.persistentData.starterPackStartTime).TotalSeconds;
	}

	public int GetOfferSecons()
	{
		return 86400;
	}

	public bool IsStartPackActive()
	{
		// seconds stays 0 until SetCurrentTime runs, so a call made before it ends the offer and
		// marks the data dirty.
		if (this.seconds > 0)
		{
			return true;
		}
		this.persistentData.isStarterPackActive = false;
		this.persistentData.isSetDirty = true;
		return false;
	}

	private void LoadUnity4SavedData(ref ApplicationData_Persistent _data_Persistent)
	{
		_data_Persistent.timeHasLoginReward = PlayerPrefs.GetString("timeHasLoginReward", "");
		_data_Persistent.timeLoginRelease = PlayerPrefs.GetInt("timeLoginRelease", 0);
		this.SetDirty_LoadFromUnity4();
	}

	private void SetDirty_LoadFromUnity4()
	{
		this.persistentData.isSetDirty = true;
	}
}
