using System;
using UnityEngine;

/// <summary>
/// Immediate parent for any time managed object (TimeManager, ConfigurationTimeManager and so..)
/// </summary>
[RequireComponent(typeof(InternetTimeUtility))]
public abstract class TimeManager : Singleton<TimeManager> 
{
    public static Action OnNewDay;
	public static Action<float> OnElapsedTime;
	public static Action<bool> OnInternetStateChanged;
	public static Action<float> OnTimeScaleChanged;
    #region Public and protected variables
    public InternetTimeUtility internetTimeUtiliy;
	public DateTime currentDateTime { get; protected set; }

	public DateTime lastDateTime { get; protected set; }



    public bool isInternetAvailable
    {
        get
        { 
	        #if UNITY_EDITOR
	        return false;
	        #endif
			
            return internetTimeUtiliy.currentInternetState;
        }
    }

    #endregion

    #region Private variables


    private double elapsedTime ;
    private const float UPDATE_TIME_FREQ = 1;
    private float timeToDoNextUpdate;
    private bool paused;
    private bool _hasStarted;

    #endregion

    #region Mono

    public bool debugNewDay;

	private void Reset()
	{
	}

	private void Awake()
	{
		DontDestroyOnLoad(this);
	}

    void Start()
	{
		if (!_hasStarted)
		{
			_hasStarted = true;
			Init();
		}
	}
    protected virtual void OnEnable()
    {
        InternetTimeUtility.InternetAvailable += InternetStateChanged;
        InternetTimeUtility.InternetTimeIsReady += OnInternetUtilityReady;
    }

    protected virtual void OnDisable()
    {
        InternetTimeUtility.InternetAvailable -= InternetStateChanged;
        InternetTimeUtility.InternetTimeIsReady -= OnInternetUtilityReady;
    }

	/// <summary>
	/// Changed the state if the internet utility say's it (internet available or not)
	/// </summary>
	/// <param name="internetAvailable"></param>
	private void InternetStateChanged(bool internetAvailable)
	{
        if(OnInternetStateChanged != null)
             OnInternetStateChanged(internetAvailable);
    }


    /// <summary>
    /// Pause the timer when the game is paused
    /// </summary>
    /// <param name="pause"></param>
    void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			Time.timeScale = 0;
		}
		else
		{
            Time.timeScale = 1;

        }
	}

    /// <summary>
    /// When internet with correct time is available (already set as the current time), check if the local clock it replaced had the same date, if not, launch a new day.
    /// </summary>
    /// <param name="dateTime"></param>
    private void CheckDateToday(DateTime dateTime)
	{
		if (currentDateTime.Date.CompareTo(dateTime.Date) != 0)
		{
            LaunchNewDay();
        }
	}

    public void LaunchNewDay()
    {
         if (OnNewDay != null)
            OnNewDay();

        Save();

    }

    /// <summary>
    /// Refresh the current time variables and propagate the values
    /// </summary>
    private void OnInternetUtilityReady()
	{
		DateTime clock = currentDateTime;
		Refresh(internetTimeUtiliy.GetTimeFromInternet());
		CheckDateToday(clock);
    }

    /// <summary>
    /// Sets the current time to the given one; Update then carries it on
    /// </summary>
    private void Refresh(DateTime dateTime)
    {
        currentDateTime = lastDateTime = dateTime;
    }

    /// <summary>
    /// The function that initialize everything
    /// </summary>
    private void Init()
	{
        // load from disk
        Load();
		lastDateTime = currentDateTime;
    }
	

	/// <summary>
	/// Refresh the current time with real measurement
	/// </summary>
	private void ApplyElapsedTime()
	{
        currentDateTime = currentDateTime.AddSeconds((float)elapsedTime);
        elapsedTime = 0f;
    }

    /// <summary>
    /// Increase the elapsed time and update register the time if is the moment for do it
    /// </summary>
    private void Update()
	{
		// The clock runs once it is set, from the save or from the internet
		if (currentDateTime != default(DateTime))
		{
			// increase the elapsed time since last logic update (in seconds)
			elapsedTime += (1000 * Mathf.Min(Time.deltaTime, .3f)) / 1000;
			
			if (Time.realtimeSinceStartup > timeToDoNextUpdate)
			{
                ApplyElapsedTime();
				if (!currentDateTime.Date.Equals(lastDateTime.Date))
				{
					if (OnNewDay != null)
					{
#if UNITY_EDITOR
						if(debugNewDay)
#endif
							OnNewDay();
					}
				}

				if (OnElapsedTime != null)
				{
					OnElapsedTime(UPDATE_TIME_FREQ);
				}

                // save for state restoring
                Save();

                lastDateTime = currentDateTime;

				timeToDoNextUpdate = Time.realtimeSinceStartup + UPDATE_TIME_FREQ;
                

            }

		}
    }

    #endregion

    #region Public Methods

    public void SetTimeScale(float newTimeScale)
    {
        Time.timeScale = newTimeScale;
		
		if (OnTimeScaleChanged != null)
		{
			OnTimeScaleChanged(newTimeScale);	
		}
    }

    public float GetTimeScale()
    {
        return Time.timeScale;
    }

    #endregion
    
    #region Abstract methods

    public abstract void Save();
	
	public abstract void Load();

	public abstract object GetData();


    #endregion
}
