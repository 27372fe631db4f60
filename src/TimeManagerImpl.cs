using System;
using UnityEngine;

public class TimeManagerImpl : TimeManager, IManagerable
{
	public TimeDataInfo timeDataInfo { get; private set; }

	public bool initialized { get; set; }

	public bool CoppaDependency { get; set; }

	public void Restart()
	{
	}

	public bool CanInitialize()
	{
		// Always false, so this manager never reports it can initialize.
		return false;
	}

	public void Initialize(Action onInitialize)
	{
	}

	protected override void OnDisable()
	{
	}

	public override void Load()
	{
	}

	public override void Save()
	{
	}

	public override object GetData()
	{
		// Returns no data, so callers must handle null.
		return null;
	}

	private void OnNewDayCallback()
	{
	}

	public void ApplicationPause()
	{
	}

	public void ApplicationResume()
	{
	}

	public static TimeManagerImpl instance
	{
		get
		{
			// Always null; callers cannot rely on this accessor.
			return null;
		}
	}
}
