using System;
using UnityEngine;

public class TimeManagerImpl : TimeManager, IManagerable
{
	public TimeDataInfo timeDataInfo { get; private set; }

	public bool initialized { get; set; }

	public bool CoppaDependency { get; set; }

	private ApplicationData_Persistent applicationData;

	public void Restart()
	{
	}

	public bool CanInitialize()
	{
		return true;
	}

	public void Initialize(Action onInitialize)
	{
		onInitialize?.Invoke();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		OnElapsedTime += OnElapsedTimeCallback;
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		OnElapsedTime -= OnElapsedTimeCallback;
	}

	/// <summary>
	/// The starter-pack offer counts down with the clock, before the screens that show it hear the tick.
	/// </summary>
	private void OnElapsedTimeCallback(float elapsedTime)
	{
		timeDataInfo.SetCurrentTime(currentDateTime);
	}

	/// <summary>
	/// Reads the saved clock and offer. With nothing saved the clock stays unset until the
	/// internet time sets it.
	/// </summary>
	public override void Load()
	{
		applicationData = new ApplicationData_Persistent { applicationDataDAO = new DAO_ApplicationData() };
		applicationData.GetDataFromFile();
		timeDataInfo = new TimeDataInfo { persistentData = applicationData.applicationDataDAO };
		currentDateTime = applicationData.applicationDataDAO.currentDateTime;
	}

	public override void Save()
	{
		applicationData.applicationDataDAO.currentDateTime = currentDateTime;
		applicationData.SetDataToFileAndCloud();
	}

	public override object GetData()
	{
		return timeDataInfo;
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
			return TimeManager.instance as TimeManagerImpl;
		}
	}
}
